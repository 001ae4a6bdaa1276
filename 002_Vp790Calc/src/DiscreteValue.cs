/*
 * One option of a discrete range: an integer value and its description read from XML attributes,
 * plus an IsChecked flag held in a plain field without change notification.
 */
using System;

namespace Vp790Calc
{
    [Serializable, System.Xml.Serialization.XmlRoot("DiscreteValue")]

    public class DiscreteValue
    {
        [System.Xml.Serialization.XmlAttribute("value")]
        public int value { get; set; }
        [System.Xml.Serialization.XmlAttribute("description")]
        public string description { get; set; }

        bool _IsChecked;

        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; }
        }
    }
}
