/*
 * Turns a type-name string and a text value from a multi-binding into a number. values[0] picks
 * the width and signedness, and values[1] is parsed as hex when it starts with a lowercase 0x,
 * otherwise as decimal. 16- and 32-bit results come back boxed as long and BYTE results as a boxed
 * byte. Sentinel values mark out-of-range bytes and unknown type names, and conversion runs one
 * way only.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Vp790Calc.converters
{
    class ConvertFromHex2Int : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            // Any missing or unset binding input yields an empty string instead of a number, so
            // the target shows nothing until both values arrive.
            if (values == null || values.Any(v => v == null || v == DependencyProperty.UnsetValue))
                return "";
            switch ((string)values[0])
            {
                case "UWORD16":
                    if (((string)values[1]).StartsWith("0x"))
                    {
                        return (long)System.Convert.ToUInt16((string)values[1], 16);
                    }
                    else
                    {
                        return (long)System.Convert.ToUInt16((string)values[1]);
                    }
                // The signed hex parse reads the digits as two's complement, e.g. SWORD16 with
                // "0xFF9C" gives -100, while "65436" in decimal overflows Int16 and throws.
                case "SWORD16":
                    if (((string)values[1]).StartsWith("0x"))
                    {
                        return (long)System.Convert.ToInt16((string)values[1], 16);
                    }
                    else
                    {
                        return (long)System.Convert.ToInt16((string)values[1]);
                    }

                case "UWORD32":
                    if (((string)values[1]).StartsWith("0x"))
                    {
                        return (long)System.Convert.ToUInt32((string)values[1], 16);
                    }
                    else
                    {
                        return (long)System.Convert.ToUInt32((string)values[1]);

                    }
                case "SWORD32":
                    if (((string)values[1]).StartsWith("0x"))
                    {
                        return (long)System.Convert.ToInt32((string)values[1], 16);
                    }
                    else
                    {
                        return (long)System.Convert.ToInt32((string)values[1]);
                    }
                // Bytes are range-checked on a 64-bit parse rather than with Convert.ToByte
                // directly, so "0x1FF" (511) returns -1L instead of throwing, while "200" returns
                // the byte 200.
                case "BYTE":
                    if (((string)values[1]).StartsWith("0x"))
                    {
                        long val1b = System.Convert.ToInt64((string)values[1], 16);
                        if ((val1b > 0xFF) || (val1b < 0x00))
                        {
                            return -1L;
                        }
                        else
                        {
                            return System.Convert.ToByte(val1b);
                        }
                    }
                    else
                    {
                        long val2b = System.Convert.ToInt64((string)values[1]);
                        if ((val2b > 0xFF) || (val2b < 0x00))
                        {
                            return -1L;
                        }
                        else
                        {
                            return System.Convert.ToByte(val2b);
                        }
                    }

                // An unrecognised type name returns a double -1.0, distinct from the long -1L of
                // an out-of-range byte.
                default:
                    return -1.0;
            }




        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
           CultureInfo culture)
        {
            throw new NotSupportedException();
        }


    }

}
