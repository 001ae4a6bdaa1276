/*
 * Attached properties that a window style or template can bind to when drawing custom chrome:
 * corner radii, window and title-bar brushes, title-bar height, font and effect, button size,
 * margin, style and colours, a shadow flag, an image flag and a title image. Each property falls
 * back to its registered default when nothing is set. Only the two corner-radius properties
 * inherit, so elements inside the window can read a value set on the window itself; every other
 * property has to be read from the object it was set on. Window_Loaded fills TitleBarImage from
 * the window's Icon when no image was given.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace PriteTia.Styles
{
    public partial class WindowDictionaryProperties
    {
        /// <summary>
        /// Expects sender to be a Window. It casts to both DependencyObject and Window without
        /// checking the type.
        /// </summary>
        private void Window_Loaded(object sender, EventArgs e)
        {
            // When the user doesn't provide an image for the window title bar,
            // we need to grab the default image. It's only applied when the
            // image property is NULL. We check to see if the user provided a
            // logo before creating the binding so the default image doesn't
            // overwrite it.
            if (GetTitleBarImage(sender as DependencyObject) == null)
            {
                // Set the attached property to use the window's icon image.
                // This property is used in the UI XAML. I could probably use a tag
                // or some other mechanism but I chose to make it as simple
                // as possible for the WPF developer.
                SetTitleBarImage(sender as DependencyObject, (sender as Window).Icon);
            }
        }

        /// <summary>
        /// Inherits lets a radius set once on the window flow down to every descendant that reads
        /// it. The default CornerRadius(0) gives square corners.
        /// </summary>
        public static readonly DependencyProperty WindowCornerRadiusProperty =
            DependencyProperty.RegisterAttached("WindowCornerRadius",
                typeof(CornerRadius),
                typeof(WindowDictionaryProperties),
                new FrameworkPropertyMetadata(new CornerRadius(0), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// GetValue returns the registered default when nothing is set, so this unboxing cast does
        /// not meet null for this value type.
        /// </summary>
        public static CornerRadius GetWindowCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(WindowCornerRadiusProperty);
        }

        public static void SetWindowCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(WindowCornerRadiusProperty, value);
        }

        /// <summary>
        /// Defaults to SteelBlue, the same default as TitleBarBorderBrush, so the window edge and
        /// the title-bar edge match unless one of them is set.
        /// </summary>
        public static readonly DependencyProperty WindowBorderBrushProperty =
            DependencyProperty.RegisterAttached("WindowBorderBrush",
                typeof(Brush),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(Brushes.SteelBlue));

        public static Brush GetWindowBorderBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(WindowBorderBrushProperty);
        }

        public static void SetWindowBorderBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(WindowBorderBrushProperty, value);
        }

        /// <summary>
        /// A plain bool flag that defaults to true, so the image stays shown unless a window sets
        /// it to false.
        /// </summary>
        public static readonly DependencyProperty IsTelvilorImageVisibleProperty =
            DependencyProperty.RegisterAttached("IsTelvilorImageVisible",
                typeof(bool),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(true));

        public static bool GetIsTelvilorImageVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsTelvilorImageVisibleProperty);
        }

        public static void SetIsTelvilorImageVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(IsTelvilorImageVisibleProperty, value);
        }

        /// <summary>
        /// Inherits like WindowCornerRadius, so title-bar parts deep in the template see the value
        /// set on the window.
        /// </summary>
        public static readonly DependencyProperty TitleBarCornerRadiusProperty =
            DependencyProperty.RegisterAttached("TitleBarCornerRadius",
                typeof(CornerRadius),
                typeof(WindowDictionaryProperties),
                new FrameworkPropertyMetadata(new CornerRadius(0), FrameworkPropertyMetadataOptions.Inherits));

        public static CornerRadius GetTitleBarCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(TitleBarCornerRadiusProperty);
        }

        public static void SetTitleBarCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(TitleBarCornerRadiusProperty, value);
        }

        /// <summary>
        /// A top-to-bottom gradient: the points (0,0) to (0,1) are relative to the painted area, so
        /// it spans the full height whatever the title-bar height is. Each stop lowers every
        /// channel by 16, with red stopping at 0: (32,113,188) at the top, then (16,97,172) at 0.2,
        /// (0,81,156) at 0.4 and (0,65,140) at the bottom. Static initializers run in textual
        /// order, so this field must stay above the registrations that use it. Moved below them, it
        /// would still be null when passed as their default.
        /// </summary>
        static LinearGradientBrush _defaultBrush = new LinearGradientBrush(
            new GradientStopCollection
            {
                new GradientStop(Color.FromRgb(32, 113, 188), 0),
                new GradientStop(Color.FromRgb(16, 97, 172), 0.2),
                new GradientStop(Color.FromRgb(0, 81, 156), 0.4),
                new GradientStop(Color.FromRgb(0, 65, 140), 1),
            }, new Point(0, 0), new Point(0, 1));

        /// <summary>
        /// Uses the shared gradient above as its default, so every window shares one brush instance
        /// until it sets its own.
        /// </summary>
        public static readonly DependencyProperty TitleBarBackgroundProperty =
            DependencyProperty.RegisterAttached("TitleBarBackground",
                typeof(Brush),
                typeof(WindowDictionaryProperties),
                new FrameworkPropertyMetadata(_defaultBrush));

        public static Brush GetTitleBarBackground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(TitleBarBackgroundProperty);
        }

        public static void SetTitleBarBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(TitleBarBackgroundProperty, value);
        }

        /// <summary>
        /// Has the same default as TitleBarBackground, so hovering shows no colour change until one
        /// of the two is set.
        /// </summary>
        public static readonly DependencyProperty TitleBarMouseOverBackgroundProperty =
            DependencyProperty.RegisterAttached("TitleBarMouseOverBackground",
                typeof(Brush),
                typeof(WindowDictionaryProperties),
                new FrameworkPropertyMetadata(_defaultBrush));

        public static Brush GetTitleBarMouseOverBackground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(TitleBarMouseOverBackgroundProperty);
        }

        public static void SetTitleBarMouseOverBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(TitleBarMouseOverBackgroundProperty, value);
        }

        /// <summary>
        /// Defaults to MediumBlue.
        /// </summary>
        public static readonly DependencyProperty TitleBarForegroundProperty =
            DependencyProperty.RegisterAttached("TitleBarForeground",
                typeof(Brush),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(Brushes.MediumBlue));

        public static Brush GetTitleBarForeground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(TitleBarForegroundProperty);
        }

        public static void SetTitleBarForeground(DependencyObject obj, Brush value)
        {
            obj.SetValue(TitleBarForegroundProperty, value);
        }

        /// <summary>
        /// Defaults to SteelBlue, the same as WindowBorderBrush.
        /// </summary>
        public static readonly DependencyProperty TitleBarBorderBrushProperty =
            DependencyProperty.RegisterAttached("TitleBarBorderBrush",
                typeof(Brush),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(Brushes.SteelBlue));

        public static Brush GetTitleBarBorderBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(TitleBarBorderBrushProperty);
        }

        public static void SetTitleBarBorderBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(TitleBarBorderBrushProperty, value);
        }

        /// <summary>
        /// Typed as DropShadowEffect rather than the general Effect type, so only that effect class
        /// can be assigned. The null default means no effect is applied.
        /// </summary>
        public static readonly DependencyProperty TitleBarEffectProperty =
            DependencyProperty.RegisterAttached("TitleBarEffect",
                typeof(DropShadowEffect),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(null));

        public static DropShadowEffect GetTitleBarEffect(DependencyObject obj)
        {
            return (DropShadowEffect)obj.GetValue(TitleBarEffectProperty);
        }

        public static void SetTitleBarEffect(DependencyObject obj, DropShadowEffect value)
        {
            obj.SetValue(TitleBarEffectProperty, value);
        }

        /// <summary>
        /// The SolidColorBrush of RGB(11,74,186) is created once at registration and shared as the
        /// default by every object that does not set its own.
        /// </summary>
        public static readonly DependencyProperty TitleBarButtonBackgroundProperty =
            DependencyProperty.RegisterAttached("TitleBarButtonBackground",
                typeof(Brush),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(new SolidColorBrush(Color.FromRgb(11, 74, 186))));

        public static Brush GetTitleBarButtonBackground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(TitleBarButtonBackgroundProperty);
        }

        public static void SetTitleBarButtonBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(TitleBarButtonBackgroundProperty, value);
        }

        /// <summary>
        /// Defaults to Aqua.
        /// </summary>
        public static readonly DependencyProperty TitleBarButtonMouseOverForegroundProperty =
            DependencyProperty.RegisterAttached("TitleBarButtonMouseOverForeground",
                typeof(Brush),
                typeof(WindowDictionaryProperties),
                new FrameworkPropertyMetadata(Brushes.Aqua));

        public static Brush GetTitleBarButtonMouseOverForeground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(TitleBarButtonMouseOverForegroundProperty);
        }

        public static void SetTitleBarButtonMouseOverForeground(DependencyObject obj, Brush value)
        {
            obj.SetValue(TitleBarButtonMouseOverForegroundProperty, value);
        }

        /// <summary>
        /// Defaults to null, meaning no explicit button style is supplied through this property.
        /// </summary>
        public static readonly DependencyProperty TitleBarButtonSyleProperty =
            DependencyProperty.RegisterAttached("TitleBarButtonSyle",
                typeof(Style),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(null));

        public static Style GetTitleBarButtonSyle(DependencyObject obj)
        {
            return (Style)obj.GetValue(TitleBarButtonSyleProperty);
        }

        public static void SetTitleBarButtonSyle(DependencyObject obj, Style value)
        {
            obj.SetValue(TitleBarButtonSyleProperty, value);
        }

        /// <summary>
        /// The (double) cast is required. Registration checks that the default value matches the
        /// property type, and a boxed int 30 would be rejected.
        /// </summary>
        public static readonly DependencyProperty TitleBarHeightProperty =
            DependencyProperty.RegisterAttached("TitleBarHeight",
                typeof(double),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata((double)30));

        public static double GetTitleBarHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(TitleBarHeightProperty);
        }

        public static void SetTitleBarHeight(DependencyObject obj, double value)
        {
            obj.SetValue(TitleBarHeightProperty, value);
        }

        /// <summary>
        /// Uses a 30 default with the same double cast as TitleBarHeight.
        /// </summary>
        public static readonly DependencyProperty TitleBarButtonWidthProperty =
            DependencyProperty.RegisterAttached("TitleBarButtonWidth",
                typeof(double),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata((double)30));

        public static double GetTitleBarButtonWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(TitleBarButtonWidthProperty);
        }

        public static void SetTitleBarButtonWidth(DependencyObject obj, double value)
        {
            obj.SetValue(TitleBarButtonWidthProperty, value);
        }

        /// <summary>
        /// With its 30 default, together with TitleBarButtonWidth and TitleBarHeight, a default
        /// button is a 30 by 30 square that fills the 30-high title bar.
        /// </summary>
        public static readonly DependencyProperty TitleBarButtonHeightProperty =
            DependencyProperty.RegisterAttached("TitleBarButtonHeight",
                typeof(double),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata((double)30));

        public static double GetTitleBarButtonHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(TitleBarButtonHeightProperty);
        }

        public static void SetTitleBarButtonHeight(DependencyObject obj, double value)
        {
            obj.SetValue(TitleBarButtonHeightProperty, value);
        }

        /// <summary>
        /// Thickness(4,0,0,0) gives only a left margin of 4, with nothing on the top, right or
        /// bottom.
        /// </summary>
        public static readonly DependencyProperty TitleBarButtonMarginProperty =
            DependencyProperty.RegisterAttached("TitleBarButtonMargin",
                typeof(Thickness),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(new Thickness(4, 0, 0, 0)));

        public static Thickness GetTitleBarButtonMargin(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(TitleBarButtonMarginProperty);
        }

        public static void SetTitleBarButtonMargin(DependencyObject obj, Thickness value)
        {
            obj.SetValue(TitleBarButtonMarginProperty, value);
        }

        /// <summary>
        /// Defaults to 20 and is cast to double for the same type check as TitleBarHeight.
        /// </summary>
        public static readonly DependencyProperty TitleBarFontSizeProperty =
            DependencyProperty.RegisterAttached("TitleBarFontSize",
                typeof(double),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata((double)20));

        public static double GetTitleBarFontSize(DependencyObject obj)
        {
            return (double)obj.GetValue(TitleBarFontSizeProperty);
        }

        public static void SetTitleBarFontSize(DependencyObject obj, double value)
        {
            obj.SetValue(TitleBarFontSizeProperty, value);
        }

        /// <summary>
        /// A single FontFamily("Arial") instance, created at registration, is the default for every
        /// window.
        /// </summary>
        public static readonly DependencyProperty TitleBarFontFamilyProperty =
            DependencyProperty.RegisterAttached("TitleBarFontFamily",
                typeof(FontFamily),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(new FontFamily("Arial")));

        public static FontFamily GetTitleBarFontFamily(DependencyObject obj)
        {
            return (FontFamily)obj.GetValue(TitleBarFontFamilyProperty);
        }

        public static void SetTitleBarFontFamily(DependencyObject obj, FontFamily value)
        {
            obj.SetValue(TitleBarFontFamilyProperty, value);
        }

        /// <summary>
        /// Defaults to false, independent of TitleBarEffect, which has its own null default.
        /// </summary>
        public static readonly DependencyProperty TitleBarShadowProperty =
            DependencyProperty.RegisterAttached("TitleBarShadow",
                typeof(bool),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(false));

        public static bool GetTitleBarShadow(DependencyObject obj)
        {
            return (bool)obj.GetValue(TitleBarShadowProperty);
        }

        public static void SetTitleBarShadow(DependencyObject obj, bool value)
        {
            obj.SetValue(TitleBarShadowProperty, value);
        }

        /// <summary>
        /// The null default is the "not provided" state that Window_Loaded checks before copying
        /// the window's Icon here. Any non-null value set before Loaded is kept.
        /// </summary>
        public static readonly DependencyProperty TitleBarImageProperty =
            DependencyProperty.RegisterAttached("TitleBarImage",
                typeof(ImageSource),
                typeof(WindowDictionaryProperties),
                new UIPropertyMetadata(null));

        public static ImageSource GetTitleBarImage(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(TitleBarImageProperty);
        }

        public static void SetTitleBarImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(TitleBarImageProperty, value);
        }
    }
}
