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
    /// Конвертер видимости в значения, заданные свойствами
    /// </summary>
    class VisibilityToValueConverter : IValueConverter
    {
        /// <summary>
        /// Значение для сохраниения при Visibility = Visibility.Collapsed.
        /// </summary>
        public object CollapsedVal { get; set; }

        /// <summary>
        /// Значение для сохраниения при Visibility = Visibility.Visible.
        /// </summary>
        public object VisibleVal { get; set; }

        /// <summary>
        /// Значение для сохраниения при Visibility = Visibility.Hidden.
        /// </summary>
        public object HiddenVal { get; set; }

        /// <summary>
        /// Вычисление видимости.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value.GetType() == typeof(Visibility))
            {
                switch ((Visibility)value)
                {
                    case Visibility.Collapsed: return CollapsedVal;
                    case Visibility.Visible: return VisibleVal;
                    case Visibility.Hidden: return HiddenVal;
                }
            }
            return null;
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
