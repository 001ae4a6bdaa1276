/*
 * XML-serialized value with type and description as attributes and a Range element written through
 * AbstractXmlSerializer<Range>.
 */
using System;
using System.Xml.Serialization;

namespace Vp790Calc
{
    [Serializable]

    public class Value
    {
        [XmlAttribute("type")]
        public string type { get; set; }

        [XmlAttribute("description")]
        public string description { set; get; }

        [XmlElement(typeof(AbstractXmlSerializer<Range>), ElementName = "Range")]
        public Range Range { set; get; }
    }
}
