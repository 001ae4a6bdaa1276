/*
 * Range limited by a character count, read from the XML attribute characters.
 */
using System;


namespace Vp790Calc
{
    [Serializable]
    public class StringRange :Range
    {
        [System.Xml.Serialization.XmlAttribute("characters")]
        public int characters {get;set;}

    }
}
