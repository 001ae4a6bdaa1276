/*
 * Maps a bound value to one of two configured outputs: OutputTrueVal when it matches InputTrueVal,
 * otherwise OutputFalseVal. The three values are plain properties, and conversion runs one way
 * only.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace PriteTia.Converters
{
    class ValueToValueConverter : IValueConverter
    {
        #region Private fields

        private object _inputTrueVal;
        private object _outputTrueVal;
        private object _outputFalseVal;

        #endregion //Private fields

        #region Properties

        public object InputTrueVal
        {
            get { return _inputTrueVal; }
            set { _inputTrueVal = value; }
        }

        public object OutputTrueVal
        {
            get { return _outputTrueVal; }
            set { _outputTrueVal = value; }
        }

        public object OutputFalseVal
        {
            get { return _outputFalseVal; }
            set { _outputFalseVal = value; }
        }

        #endregion //Properties

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Equals compares the values, so two separately boxed equal numbers match, and null
            // matches a null InputTrueVal.
            return Equals(value, InputTrueVal) ? OutputTrueVal : OutputFalseVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
