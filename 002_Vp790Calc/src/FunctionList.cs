/*
 * XML root functions whose repeated function elements deserialize into functionList, created
 * through the public parameterless constructor.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Vp790Calc
{
    [System.Serializable]
    [System.Xml.Serialization.XmlRootAttribute("functions")]
    public class FunctionList
    {
        [System.Xml.Serialization.XmlElement("function")]
        public List<Function> functionList { get; set; }

        public FunctionList()
        {
        }
    }
}
