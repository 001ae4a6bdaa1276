/*
 * One choosable command from the XML list: id, sub1 and sub2 attributes the pickers select by, a
 * description, and its InputParameter elements, whose ranges bound each value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Vp790Calc
{
    [Serializable]
    public class Subfunction
    {
        [XmlAttribute("id")]
        public int Id { get; set; }

        [XmlAttribute("sub1")]
        public string Sub1 { get; set; }

        [XmlAttribute("sub2")]
        public string Sub2 { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; }

        [XmlElement("InputParameter")]
        public List<Value> InputParameters { get; set; }
    }
}
