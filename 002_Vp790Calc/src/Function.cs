/*
 * One main function from the XML list: a name attribute and one list entry per subfunction
 * element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Vp790Calc
{
    [Serializable]
    public class Function
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlElement("subfunction")]
        public List<Subfunction> subfunctionList { get; set; }
    }
}
