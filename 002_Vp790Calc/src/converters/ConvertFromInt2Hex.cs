/*
 * Multi-binding converter that formats a number by a type name: values[0] is the type string,
 * values[1] the number and values[2] whether to show hex. Until every bound value is present and
 * set it yields an empty string, and an unknown type name yields "ERROR". Hex output has a 0x
 * prefix and is zero-padded to the width of the word type; otherwise it is plain decimal text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Vp790Calc.converters
{
    class ConvertFromInt2Hex:IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // empty string is bound until all values are loaded, which avoids
            // error messages in the diagnostic window about failure to convert null etc...
            if (values == null || values.Any(v => v == null || v == DependencyProperty.UnsetValue))
                return "";
            switch ((string)values[0])
            {
                case "UWORD16":
                    UInt16 uInt16 = System.Convert.ToUInt16(values[1]);
                    if ((bool)values[2])
                        return "0x" + uInt16.ToString("X4");
                    else
                        return uInt16.ToString();
                    
                case "SWORD16":
                    Int16 sInt16 = System.Convert.ToInt16(values[1]);
                    // Signed values show their two's-complement bits in hex, e.g. -1 gives 0xFFFF
                    // but stays -1 in decimal.
                    if ((bool)values[2])
                        return "0x" + sInt16.ToString("X4");
                    else
                        return sInt16.ToString();
                    
                case "UWORD32":
                     UInt32 uInt32 = System.Convert.ToUInt32(values[1]);
                    if ((bool)values[2])
                        return "0x" + uInt32.ToString("X8");
                    else
                        return uInt32.ToString();
                    
                case "SWORD32":
                    Int32 sInt32 = System.Convert.ToInt32(values[1]);
                    if ((bool)values[2])
                        return "0x" + sInt32.ToString("X8");
                    else
                        return sInt32.ToString();
                    
                case "BYTE":
                    // BYTE expects values[1] boxed as a double; outside 0 to 255 it gives "ERROR"
                    // before Convert.ToByte, which rounds fractions, e.g. 10.6 gives 11.
                    if ((double)values[1] > 255 || (double)values[1] < 0)
                    {
                        return "ERROR";
                    }
                    byte byteData = System.Convert.ToByte(values[1]);
                    // Unlike the word types, no padding is applied, so 10 shows as 0xA.
                    if ((bool)values[2])
                        return "0x" + byteData.ToString("X");
                    else
                        return byteData.ToString();
     
            }
            return "ERROR";
    
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
