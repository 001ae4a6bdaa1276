using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

namespace PriteTia.Styles
{
    /// <summary>
    /// Класс, содержащий свойства прикрепленные для
    /// стилей элемнетов диалога.
    /// </summary>
    public class DialogControlDictionaryProperties
    {
        #region Свойство скругления окна диалога

        /// <summary>
        /// Зарегистрированное свойство скругления углов диалога.
        /// </summary>
        public static readonly DependencyProperty DialogCornerRadiusProperty =
            DependencyProperty.RegisterAttached("DialogCornerRadius", typeof(CornerRadius), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(new CornerRadius(0.0)));

        /// <summary>
        /// Возвращает значение свойства скругления углов диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static CornerRadius GetDialogCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(DialogCornerRadiusProperty);
        }

        /// <summary>
        /// Присваевает значение свойству скругления углов диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(DialogCornerRadiusProperty, value);
        }

        #endregion

        #region Свойство окантовки окна диалога

        /// <summary>
        /// Зарегистрированное свойство окантовки диалогового окна.
        /// </summary>
        public static readonly DependencyProperty DialogBorderBrushProperty =
            DependencyProperty.RegisterAttached("DialogBorderBrush", typeof(Brush), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(Brushes.SteelBlue));

        /// <summary>
        /// Возвращает значение свойства окантовки диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static Brush GetDialogBorderBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(DialogBorderBrushProperty);
        }
        /// <summary>
        /// Присваевает значение свойству окантовки диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogBorderBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(DialogBorderBrushProperty, value);
        }

        #endregion

        #region Свойство скругления строки заголовка

        /// <summary>
        /// Зарегистрированное свойство скругления строки заголовка диалога.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarCornerRadiusProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarCornerRadius", typeof(CornerRadius), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(new CornerRadius(0.0)));

        /// <summary>
        /// Возвращает значение свойства скругления строки заголовка диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static CornerRadius GetDialogTitleBarCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(DialogTitleBarCornerRadiusProperty);
        }
        /// <summary>
        /// Присваевает значение свойству скругления строки заголовка диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(DialogTitleBarCornerRadiusProperty, value);
        }

        #endregion

        #region Свойство фона строки заголовка

        private static LinearGradientBrush _defaultBrush = new LinearGradientBrush(
            new GradientStopCollection(
                new GradientStop[] 
            {
                new GradientStop(Color.FromRgb(32, 113, 188), 0.0),
                new GradientStop(Color.FromRgb(16, 97, 172), 0.2),
                new GradientStop(Color.FromRgb(0, 81, 156), 0.4),
                new GradientStop(Color.FromRgb(0, 65, 140), 1),
            }),
            new Point(0, 0), new Point(0, 1));

        /// <summary>
        /// Зарегистрированное свойство фона строки заголовка диалогового окна.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarBackgroundProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarBackground", typeof(Brush), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(_defaultBrush));

        /// <summary>
        /// Возвращает значение свойства фона строки заголовка диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static Brush GetDialogTitleBarBackground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(DialogTitleBarBackgroundProperty);
        }
        /// <summary>
        /// Присваевает значение свойству фона строки заголовка диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(DialogTitleBarBackgroundProperty, value);
        }

        #endregion

        #region Свойство фона строки заголовка для курсора мыши, расположенного над строкой

        /// <summary>
        /// Зарегистрированное свойство строки заголовка для курсора мыши, расположенного над строкой.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarMouseOverBackgroundProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarMouseOverBackground", typeof(Brush), typeof(DialogControlDictionaryProperties),
            new FrameworkPropertyMetadata(_defaultBrush) 
            );

        /// <summary>
        /// Возвращает значение свойства кисти фона заголовка для курсора мыши, расположенного над строкой.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static Brush GetDialogTitleBarMouseOverBackground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(DialogTitleBarMouseOverBackgroundProperty);
        }
        /// <summary>
        /// Присваевает значение свойству кисти фона заголовка, расположенного над строкой.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarMouseOverBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(DialogTitleBarMouseOverBackgroundProperty, value);
        }

        #endregion

        #region Свойство окантовки строки заголовка

        /// <summary>
        /// Зарегистрированное свойство окантовки строки заголовка диалогового окна.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarBorderBrushProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarBorderBrush", typeof(Brush), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(Brushes.SteelBlue));
        /// <summary>
        /// Возвращает значение свойства окантовки строки заголовка диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static Brush GetDialogTitleBarBorderBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(DialogTitleBarBorderBrushProperty);
        }
        /// <summary>
        /// Присваевает значение свойству окантовки строки заголовка диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarBorderBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(DialogTitleBarBorderBrushProperty, value);
        }

        #endregion

        #region Свойство цвета текста строки заголовка

        /// <summary>
        /// Зарегистрированное свойство цвета текста строки заголовка диалогового окна.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarForegroundProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarForeground", typeof(Brush), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(Brushes.White));

        /// <summary>
        /// Возвращает значение свойства цвета текста строки заголовка диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static Brush GetDialogTitleBarForeground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(DialogTitleBarForegroundProperty);
        }
        /// <summary>
        /// Присваевает значение свойству цвета текста строки заголовка диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarForeground(DependencyObject obj, Brush value)
        {
            obj.SetValue(DialogTitleBarForegroundProperty, value);
        }

        #endregion

        #region Свойство заголовка строки заголовка

        /// <summary>
        /// Зарегистрированное свойство заголовка строки заголовка диалогового окна.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarTextProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarText", typeof(string), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Возвращает значение свойства заголовка строки заголовка диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static string GetDialogTitleBarText(DependencyObject obj)
        {
            return (string)obj.GetValue(DialogTitleBarTextProperty);
        }
        /// <summary>
        /// Присваевает значение свойству заголовка строки заголовка диалогового окна.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarText(DependencyObject obj, string value)
        {
            obj.SetValue(DialogTitleBarTextProperty, value);
        }

        #endregion

        #region Свойства кнопки управления в заголовке диалога

        /// <summary>
        /// Зарегистрированное свойство стиля кнопок управления для диалога.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarButtonSyleProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarButtonSyle", typeof(Style), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Возвращает значение свойства стиля кнопок управления для диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static Style GetDialogTitleBarButtonSyle(DependencyObject obj)
        {
            return (Style)obj.GetValue(DialogTitleBarButtonSyleProperty);
        }
        /// <summary>
        /// Присваевает значение свойству стиля кнопок управления для диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarButtonSyle(DependencyObject obj, Style value)
        {
            obj.SetValue(DialogTitleBarButtonSyleProperty, value);
        }

        /// <summary>
        /// Зарегистрированное свойство высоты строки заголовка диалогов.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarHeightProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarHeight", typeof(double), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(28.0));

        /// <summary>
        /// Возвращает значение свойства высоты строки заголовка диалогов.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static double GetDialogTitleBarHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(DialogTitleBarHeightProperty);
        }
        /// <summary>
        /// Присваевает значение свойству высоты строки заголовка диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarHeight(DependencyObject obj, double value)
        {
            obj.SetValue(DialogTitleBarHeightProperty, value);
        }

        /// <summary>
        /// Зарегистрированное свойство ширины кнопки строки заголовка диалогов.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarButtonWidthProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarButtonWidth", typeof(double), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(23.0));

        /// <summary>
        /// Возвращает значение свойства ширины кнопки строки заголовка диалогов.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static double GetDialogTitleBarButtonWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(DialogTitleBarButtonWidthProperty);
        }
        /// <summary>
        /// Присваевает значение свойству ширины кнопки строки заголовка диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarButtonWidth(DependencyObject obj, double value)
        {
            obj.SetValue(DialogTitleBarButtonWidthProperty, value);
        }

        /// <summary>
        /// Зарегистрированное свойство высоты кнопки строки заголовка диалогов.
        /// </summary>
        public static readonly DependencyProperty DialogTitleBarButtonHeightProperty =
            DependencyProperty.RegisterAttached("DialogTitleBarButtonHeight", typeof(double), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(23.0));

        /// <summary>
        /// Возвращает значение свойства высоты кнопки строки заголовка диалогов.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static double GetDialogTitleBarButtonHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(DialogTitleBarButtonHeightProperty);
        }
        /// <summary>
        /// Присваевает значение свойству высоты кнопки строки заголовка диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogTitleBarButtonHeight(DependencyObject obj, double value)
        {
            obj.SetValue(DialogTitleBarButtonHeightProperty, value);
        }

        #endregion

        #region Свойство кнопки закрытия на строке заголовка

        /// <summary>
        /// Зарегистрированное свойство команды нажатия на кнопку закрытия.
        /// </summary>
        public static readonly DependencyProperty DialogCloseCommandProperty =
            DependencyProperty.RegisterAttached("DialogCloseCommand", typeof(ICommand), typeof(DialogControlDictionaryProperties),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Возвращает значение свойства команды нажатия кнопки закрытия диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static ICommand GetDialogCloseCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(DialogCloseCommandProperty);
        }
        /// <summary>
        /// Присваевает значение свойству команды нажатия кнопки закрытия диалога.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetDialogCloseCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(DialogCloseCommandProperty, value);
        }

        #endregion
    }
}
