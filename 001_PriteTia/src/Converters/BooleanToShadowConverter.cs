/*
 * Returns a drop shadow when the bound value is a boxed true and null otherwise, so a boolean can
 * switch an element's shadow on or off.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Effects;

namespace PriteTia.Converters
{
    class BooleanToShadowConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value.GetType() == typeof(bool) && (bool)value)
            {
                // A new effect is created on each conversion: half opaque, 3 units deep, rendered
                // with a bias toward quality over speed.
                return new DropShadowEffect()
                {
                    Opacity = 0.5,
                    ShadowDepth = 3,
                    RenderingBias = System.Windows.Media.Effects.RenderingBias.Quality
                };
            }
            else return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
