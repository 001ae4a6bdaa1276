/*
 * Formats a returned value held as hex text: values[0] is the reply and values[1] selects text
 * output. The first two characters are dropped; a few marker remainders map to fixed messages, and
 * other data is shown as 0x-prefixed bytes or decoded as UTF-8 text.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Windows;

namespace Vp790Calc.converters
{
    class convertFromString2HexStringByformatForValue : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter,System.Globalization.CultureInfo culture)
        {
            // empty string is bound until all values are loaded, which avoids
            // error messages in the diagnostic window about failure to convert null etc...
            if (values==null || values.Any(v => v == null || v == DependencyProperty.UnsetValue))
                return "";

         
            string str = (string)values[0];
            string strData = null;
            try
            {
                // Substring(2) throws on strings shorter than two characters, which the catch
                // turns into "Function not supported"; exactly two characters leave "" and give
                // the no-value message.
                strData= str.Substring(2);
                if (strData == "")
                {
                    return "Function doesn't return any value";
                }
                if (strData == "xx")
                {
                   return "not available";
                }
                if (strData == "yy")
                {
                    return "";
                }
            }
            catch (Exception) 
            {
                return "Function not supported";
            }
            // With values[1] false, "4869" gives "0x48,0x69"; with true it is decoded to "Hi".
            if (!(bool)values[1])
            {
                return HelpFunctions.ConvertStringHexTo_0x(strData);
            }
            else
            {
                return Encoding.UTF8.GetString(HelpFunctions.StringHexToByteArray(strData));     
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
