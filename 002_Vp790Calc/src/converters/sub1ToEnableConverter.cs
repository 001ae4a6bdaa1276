/*
 * Returns true only when no Subfunction in the bound list has Sub1 equal to "empty", so an empty
 * list gives true. The value must be a List<Subfunction>, and ConvertBack throws, so bindings are
 * one-way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Vp790Calc.converters
{
    class sub1ToEnableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<Subfunction> inputList = value as List<Subfunction>;

            inputList = inputList.Where(a => (a.Sub1 == "empty")).ToList();
            return (inputList.Count == 0) ;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
