/*
 * Reduces a list of Subfunctions to the first one for each distinct Sub1, keeping the order in
 * which each Sub1 first appears. Example: Sub1 values Set, Get, Set give the first Set entry and
 * the Get entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Vp790Calc.converters
{
    class subfunctionsGrupingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<Subfunction> allSubfunctions=value as List<Subfunction>;

                List<Subfunction> AvailableSubfunctions=allSubfunctions.GroupBy(a=>a.Sub1).Select(g => g.First()).ToList(); 
            
            return AvailableSubfunctions;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
