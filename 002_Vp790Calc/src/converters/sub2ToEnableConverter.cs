/*
 * Yields true only when no subfunction in the bound List<Subfunction> has Sub2 equal to "empty"; a
 * single such entry makes the result false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Vp790Calc.converters
{
    class sub2ToEnableConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var argument = value as List<Subfunction>;
            argument = argument.Where(a => a.Sub2 == "empty").ToList();
            return argument.Count == 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
