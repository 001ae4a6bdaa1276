/*
 * A Range whose allowed values are given as a list of repeated DiscreteValue XML elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Vp790Calc
{
    public class DiscreteRange : Range
    {
        [XmlElement("DiscreteValue")]
        public List<DiscreteValue> DiscreteValueList { get; set; }
    }
}
