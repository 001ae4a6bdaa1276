/*
 * Declares three attached Brush properties that any element can carry: a mouse-over header
 * foreground, a header background and a mouse-over header background. Styles can read them through
 * their static Get/Set pairs, which wrap GetValue and SetValue. Unset elements fall back to
 * defaults: Aqua for the foreground and a vertical blue gradient for each background. The
 * mouse-over gradient keeps the same stop offsets as the normal one but brightens its inner
 * colors, so a hovered header looks lighter.
 */
namespace PriteTia.Styles {
    using System.Windows;
    using System.Windows.Media;

    public class DataGridDictionaryProperties
    {
        #region HeaderMouseOverForeground
        /// <summary>
        /// Brushes.Aqua is the default value returned for any element that never sets this
        /// property.
        /// </summary>
        public static readonly DependencyProperty HeaderMouseOverForegroundProperty = DependencyProperty.RegisterAttached(
            "HeaderMouseOverForeground",
            typeof(Brush),
            typeof(DataGridDictionaryProperties),
            new UIPropertyMetadata(Brushes.Aqua));

        public static Brush GetHeaderMouseOverForeground(DependencyObject obj)
        {
            return(Brush)obj.GetValue(HeaderMouseOverForegroundProperty);
        }

        public static void SetHeaderMouseOverForeground(DependencyObject obj, Brush value)
        {
            obj.SetValue(HeaderMouseOverForegroundProperty, value);
        }
        #endregion

        #region HeaderBackground
        /// <summary>
        /// Runs from point (0,0) to point (0,1) in relative coordinates, so the gradient goes top
        /// to bottom. Its edges are MidnightBlue and its inner stops darken from offset .1 to
        /// offset .95. This one instance is the shared default for every unset element.
        /// </summary>
        private static LinearGradientBrush _defaultHeaderBackground = new LinearGradientBrush(new GradientStopCollection {
            new GradientStop(Colors.MidnightBlue, 0),
            new GradientStop(Color.FromRgb(32, 113, 188), .1),
            new GradientStop(Color.FromRgb(16, 97, 172), .2),
            new GradientStop(Color.FromRgb(0, 81, 156), .4),
            new GradientStop(Color.FromRgb(0, 65, 140), .95),
            new GradientStop(Colors.MidnightBlue, 1)

        }, new Point(0, 0), new Point(0, 1));

        public static readonly DependencyProperty HeaderBackgroundProperty = DependencyProperty.RegisterAttached(
            "HeaderBackground", typeof(Brush),
            typeof(DataGridDictionaryProperties),
            new UIPropertyMetadata(_defaultHeaderBackground));

        public static Brush GetHeaderBackground(DependencyObject obj)
        {
            return(Brush)obj.GetValue(HeaderBackgroundProperty);
        }

        public static void SetHeaderBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(HeaderBackgroundProperty, value);
        }
        #endregion

        #region HeaderMouseOverBackground
        /// <summary>
        /// Each inner stop is 16 higher in green and blue than the stop at the same offset in the
        /// normal background. For example, at offset .1 the color rises from (32,113,188) to
        /// (48,129,204). Red stays 0 at offset .95.
        /// </summary>
        private static LinearGradientBrush _defaultHeaderMouseOverBackground = new LinearGradientBrush(new GradientStopCollection {
            new GradientStop(Colors.MidnightBlue, 0),
            new GradientStop(Color.FromRgb(48, 129, 204), .1),
            new GradientStop(Color.FromRgb(32, 113, 188), .2),
            new GradientStop(Color.FromRgb(16, 97, 172), .4),
            new GradientStop(Color.FromRgb(0, 81, 156), .95),
            new GradientStop(Colors.MidnightBlue, 1)

        }, new Point(0, 0), new Point(0, 1));

        /// <summary>
        /// Separate from HeaderBackground, so a style can swap between the two brushes on hover
        /// without recomputing any colors.
        /// </summary>
        public static readonly DependencyProperty HeaderMouseOverBackgroundProperty = DependencyProperty.RegisterAttached(
            "HeaderMouseOverBackground", typeof(Brush),
            typeof(DataGridDictionaryProperties),
            new UIPropertyMetadata(_defaultHeaderMouseOverBackground));

        public static Brush GetHeaderMouseOverBackground(DependencyObject obj)
        {
            return(Brush)obj.GetValue(HeaderMouseOverBackgroundProperty);
        }

        public static void SetHeaderMouseOverBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(HeaderMouseOverBackgroundProperty, value);
        }
        #endregion
    }
}
