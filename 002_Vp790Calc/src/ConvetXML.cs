/*
 * Loads the function list once by deserializing the embedded resource
 * Vp790Calc.Vp-790FunctionList.xml in the constructor, and returns that same FunctionList object
 * on every getsubfunctions call. The reader and its stream are closed once it is read.
 */
using System.Xml.Serialization;
using System.IO;

namespace Vp790Calc
{
    class ConvetXML
    {

        System.Reflection.Assembly _assembly;
        StreamReader _reader;
        XmlSerializer _serializer;
        FunctionList _functionList;

        public ConvetXML()
        {
            // Failures while opening the resource are swallowed, leaving _reader unset for Deserialize.
            try
            {
                _assembly = System.Reflection.Assembly.GetExecutingAssembly();
                _reader = new StreamReader(_assembly.GetManifestResourceStream("Vp790Calc.Vp-790FunctionList.xml"));
            }
            catch { }
            _serializer = new XmlSerializer(typeof(FunctionList));

            _functionList = (FunctionList)_serializer.Deserialize(_reader);
            _reader.Dispose();
        }

        public FunctionList getsubfunctions()
        {
            return _functionList;
        }
    }
}
