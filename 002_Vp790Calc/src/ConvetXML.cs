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
        StreamReader r;
        XmlSerializer s;
        FunctionList f;

        public ConvetXML()
        {
            // Failures while opening the resource are swallowed, leaving r unset for Deserialize.
            try
            {
                _assembly = System.Reflection.Assembly.GetExecutingAssembly();
                r = new StreamReader(_assembly.GetManifestResourceStream("Vp790Calc.Vp-790FunctionList.xml"));
            }
            catch { }
            s = new XmlSerializer(typeof(FunctionList));

            f = ((FunctionList)s.Deserialize(r));
            r.Dispose();
        }

        public FunctionList getsubfunctions()
        {
            return f;
        }
    }
}
