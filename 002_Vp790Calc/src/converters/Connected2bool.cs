/*
 * Multi-value converter that yields a bool: false if any input is null or unset. Otherwise it is
 * true when values[1] is a non-empty string and, unless the parameter is the clipboard text,
 * values[0] is also true.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Vp790Calc.converters
{
    class Connected2bool : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null || values.Any(v => v == null || v == DependencyProperty.UnsetValue))
            {
                return false;
            }

            // With this parameter values[0] is ignored.
            if ((string)parameter == "Is from copy to clipboard")
            {
                return ((string)values[1] != null && (string)values[1] != "");
            }
            else
            {
                return ((bool)values[0] && ((string)values[1] != null && (string)values[1] != ""));
            }


        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
