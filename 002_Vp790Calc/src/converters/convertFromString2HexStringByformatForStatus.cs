/*
 * Multi-binding converter that turns a hex string in values[0] and a TextOption in values[1] into
 * a list of display lines. The string is cut into 32-character chunks with HelpFunctions.Split,
 * and each chunk is rewritten by the HelpFunctions routine matching the option's Text. Converting
 * back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Vp790Calc.converters
{
    class convertFromString2HexStringByformatForStatus : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Until both bindings carry real values, the converter returns an empty string instead
            // of a list.
            if (values == null || values.Any(v => v == null || v == System.Windows.DependencyProperty.UnsetValue))
            {
                return "";
            }

            List<string> ListToReturn = new List<string>();

            IEnumerable<string> DataList = HelpFunctions.Split((string)values[0], 32);

            // An option text other than the three cases leaves the returned list empty.
            switch (((TextOption)values[1]).Text)
            {
                case "0x":
                    {
                        foreach (string StringInDataList in DataList)
                        {
                            ListToReturn.Add(HelpFunctions.ConvertStringHexTo_0x(StringInDataList));
                        }
                        break;
                    }
                case "$":
                    {
                        foreach (string StringInDataList in DataList)
                        {
                            ListToReturn.Add(HelpFunctions.ConvertStringHexTo_dolar(StringInDataList));
                        }
                        break;
                    }
                case "White Space":
                    {
                        foreach (string StringInDataList in DataList)
                        {
                            ListToReturn.Add(HelpFunctions.ConvertStringHexTo_WhiteSpace(StringInDataList));
                        }
                        break;
                    }
            }

            return ListToReturn;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
