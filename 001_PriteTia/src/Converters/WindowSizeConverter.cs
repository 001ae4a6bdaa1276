/*
 * Picks one of two configured values depending on whether a bound width equals the width of the
 * primary display's work area. TrueVal and FalseVal are plain properties set by the user of the
 * converter.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace PriteTia.Converters
{
    class WindowSizeConverter : IValueConverter
    {
        private object _trueVal;

        public object TrueVal
        {
            get { return _trueVal; }
            set { _trueVal = value; }
        }

        private object _falseVal;

        public object FalseVal
        {
            get { return _falseVal; }
            set { _falseVal = value; }
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Requires a boxed double and exact equality: 1920.0 against a work area 1920 wide
            // yields TrueVal, while 1919.5, an int 1920 or null yield FalseVal. The work area is
            // read on every call, so it follows taskbar changes.
            if (value != null && value.GetType() == typeof(double) && (double)value == SystemParameters.WorkArea.Width)
                return TrueVal;
            return FalseVal;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
