/*
 * Lets XmlSerializer read an abstract type: the element's type attribute names the concrete
 * subtype (a class in T's namespace), which is read in its place. Implicit conversions to and
 * from T let a member of type T hold the concrete object. The program only reads the list.
 */
using System;
using System.Collections.Concurrent;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Vp790Calc
{
    public class AbstractXmlSerializer<T> : IXmlSerializable
    {
        // One serializer for each element name and subtype: a serializer made with its own root
        // is not cached by XmlSerializer itself.
        private static readonly ConcurrentDictionary<string, XmlSerializer> _serializers = new ConcurrentDictionary<string, XmlSerializer>();

        private T _data;

        public static implicit operator T(AbstractXmlSerializer<T> serializer)
        {
            return serializer == null ? default(T) : serializer._data;
        }

        public static implicit operator AbstractXmlSerializer<T>(T data)
        {
            return data == null ? null : new AbstractXmlSerializer<T> { _data = data };
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            string typeName = typeof(T).Namespace + "." + reader.GetAttribute("type");
            string elementName = reader.LocalName;
            XmlSerializer serializer = _serializers.GetOrAdd(elementName + " " + typeName,
                key => new XmlSerializer(typeof(T).Assembly.GetType(typeName, true), new XmlRootAttribute(elementName)));
            _data = (T)serializer.Deserialize(reader);
        }

        public void WriteXml(XmlWriter writer)
        {
            throw new NotImplementedException();
        }
    }
}
