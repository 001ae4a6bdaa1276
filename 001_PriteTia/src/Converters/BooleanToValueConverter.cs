/*
 * Maps a value to one of two configurable objects for one-way bindings. Only a boxed bool true
 * gives TrueVal; null, false and any non-bool value give FalseVal. Converting back throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace PriteTia.Converters {
    class BooleanToValueConverter : IValueConverter {
        private object _trueVal;
        public object TrueVal {
            set { _trueVal = value; }
            get { return _trueVal; }
        }
        private object _falseVal;
        public object FalseVal {
            set { _falseVal = value; }
            get { return _falseVal; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The type test is exact, so the string "True" or a nullable value that has already
            // been unboxed to another type still yields FalseVal.
            return (value == null || value.GetType() != typeof(bool) || (bool)value == false) ? FalseVal : TrueVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
