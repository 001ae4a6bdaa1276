/*
 * Empty abstract base that concrete ranges such as StringRange derive from.
 */
using System;


namespace Vp790Calc
{
    [Serializable, System.Xml.Serialization.XmlRoot("Range")]

     public abstract class Range
    {
    }
}
