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
    /// Конвертер ResizeMode в вычисление видимости.
    /// </summary>
    class ResizeModeToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Свойство - указывает, что при ResizeMode.CanMinimize
        /// кнопки также прячутся (при NoResize они прячутся всегда).
        /// </summary>
        public bool IsCanMinimize{ get; set; }

        /// <summary>
        /// Вычисление видимости.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value.GetType() == typeof(ResizeMode))
            {
                if ((ResizeMode)value == ResizeMode.NoResize)
                    return Visibility.Collapsed;
                else if (IsCanMinimize && (ResizeMode)value == ResizeMode.CanMinimize)
                    return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        /// <summary>
        /// Обратный метод конвертера.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
