using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Ink;

namespace PriteTia.Converters
{
    /// <summary>
    /// Конвертер ContentPresenter в Margin.
    /// </summary>
    public class ContentToMarginConverter : IValueConverter
    {
        /// <summary>
        /// Возвращает Margin с правым отступом, равным высоте ContentPresenter со знаком минус.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new Thickness(0,0,-((ContentPresenter)value).ActualHeight,0); 
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
