/*
 * Range subtype whose bounds map to the XML attributes min and max, kept as unparsed text.
 */
using System;

using System.Xml.Serialization;

namespace Vp790Calc
{
    [Serializable]
    public  class SequenceRange : Range
    {
        [XmlAttribute("min")]
        public string min { get; set; }
        [XmlAttribute("max")]
        public string max { get; set; }
        
    }
}
