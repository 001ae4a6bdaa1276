/*
 * XML-serializable reply shape holding a single Status element and a repeated Value element read
 * into a list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Vp790Calc
{
    [Serializable()]
    public class ReturnValue
    {
        [XmlElement(ElementName = "Status", IsNullable = false)]
        public Value Status { get; set; }
        
        [XmlElement(ElementName = "Value", IsNullable = true)]
        public List<Value> Value { get; set; }
    }
}
