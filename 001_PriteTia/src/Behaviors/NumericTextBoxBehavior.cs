using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Globalization;

namespace PriteTia.Behaviors
{
    /// <summary>
    /// Класс, содержащий вложенные свойства, связанные
    /// с обработкой прововдимых данных в поле ввода типа TextBox.
    /// </summary>
    public static class NumericTextBoxBehavior
    {
        #region IsEnabled
        
        /// <summary>
        /// Зарегистрированное свойство применения обработки формата введенных данных.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(NumericTextBoxBehavior),
            new UIPropertyMetadata(false, OnEnabledStateChanged));
        
        /// <summary>
        /// Возвращает значение свойства - применения обработки формата введнных данных.
        /// </summary>
        /// <param name="source">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static bool GetIsEnabled(DependencyObject source)
        {
            return (bool)source.GetValue(IsEnabledProperty);
        }
        
        /// <summary>
        /// Присваевает значение свойству - применения обработки формата введнных данных.
        /// </summary>
        /// <param name="source">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetIsEnabled(DependencyObject source, bool value)
        {
            source.SetValue(IsEnabledProperty, value);
        }

        #endregion

        #region OnEnabledStateChanged

        private static void OnEnabledStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null) return;

            tb.TextChanged -= TextBox_TextChanged;
            bool isEnabled = ((e.NewValue != null) && (e.NewValue.GetType() == typeof(bool))) ? (bool)e.NewValue : false;
            if (isEnabled)
            {
                tb.TextChanged += TextBox_TextChanged;
            }
        }

        #endregion

        #region IsInteger

        /// <summary>
        /// Зарегистрированное свойство указания, что вводимые данные, должны быть целыми числами.
        /// </summary>
        public static readonly DependencyProperty IsIntegerProperty =
            DependencyProperty.RegisterAttached("IsInteger", typeof(bool), typeof(NumericTextBoxBehavior),
            new UIPropertyMetadata(false));
        
        /// <summary>
        /// Возвращает значение свойства - указания, что вводимые данные, должны быть целыми числами.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static bool GetIsInteger(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsIntegerProperty);
        }
        
        /// <summary>
        /// Присваевает значение свойству - указания, что вводимые данные, должны быть целыми числами.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetIsInteger(DependencyObject obj, bool value)
        {
            obj.SetValue(IsIntegerProperty, value);
        }

        #endregion

        #region MinVal

        /// <summary>
        /// Зарегистрированное свойство указания минимального допустимого значения.
        /// </summary>
        public static readonly DependencyProperty MinValProperty =
            DependencyProperty.RegisterAttached("MinVal", typeof(double), typeof(NumericTextBoxBehavior),
            new UIPropertyMetadata(double.NaN));
        
        /// <summary>
        /// Возвращает значение свойства - указания минимального допустимого значения.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static double GetMinVal(DependencyObject obj)
        {
            return (double)obj.GetValue(MinValProperty);
        }
        
        /// <summary>
        /// Присваевает значение свойству - указания минимального допустимого значения.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetMinVal(DependencyObject obj, double value)
        {
            obj.SetValue(MinValProperty, value);
        }

        #endregion

        #region MaxVal

        /// <summary>
        /// Зарегистрированное свойство указания максимального допустимого значения.
        /// </summary>
        public static readonly DependencyProperty MaxValProperty =
            DependencyProperty.RegisterAttached("MaxVal", typeof(double), typeof(NumericTextBoxBehavior),
            new UIPropertyMetadata(double.NaN));

        /// <summary>
        /// Возвращает значение свойства - указания максимального допустимого значения.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static double GetMaxVal(DependencyObject obj)
        {
            return (double)obj.GetValue(MaxValProperty);
        }
        
        /// <summary>
        /// Присваевает значение свойству - указания максимального допустимого значения.
        /// </summary>
        /// <param name="obj">Элемент.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetMaxVal(DependencyObject obj, double value)
        {
            obj.SetValue(MaxValProperty, value);
        }

        #endregion





        #region PrevVal

        /// <summary>
        /// Зарегистрированное свойство value предыдущей записи.
        /// </summary>
        private static readonly DependencyProperty PrevValProperty =
            DependencyProperty.RegisterAttached("PrevVal", typeof(string), typeof(NumericTextBoxBehavior),
            new UIPropertyMetadata(null));
        
        /// <summary>
        /// Возвращает значение свойства value предыдущей записи.
        /// </summary>
        /// <param name="obj">Объект.</param>
        /// <returns>Свойство value.</returns>
        private static string GetPrevVal(DependencyObject obj)
        {
            return (string)obj.GetValue(PrevValProperty);
        }
        
        /// <summary>
        /// Устанавливает значение свойства value предыдущей записи.
        /// </summary>
        /// <param name="obj">Объект.</param>
        /// <param name="value">Новое свойство value.</param>
        private static void SetPrevVal(DependencyObject obj, string value)
        {
            obj.SetValue(PrevValProperty, value);
        }
        
        #endregion





        /// <summary>
        /// Валидация введенных данных
        /// </summary>
        /// <param name="sender">Текстбокс.</param>
        /// <param name="e">Аргументы события изменения текста.</param>
        private static void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox field = sender as TextBox;

            if (field != null)
            {
                if (field.Text != null)
                {
                    field.Text = field.Text.Trim();
                }
                if (Validate(field))
                {
                    SetPrevVal(field, field.Text);
                }
                else
                {
                    field.Text = GetPrevVal(field);
                    if (field.Text != null && field.Text.Length > 0)
                    {
                        field.CaretIndex = field.Text.Length;
                    }
                }
            }
        }

        private static bool Validate(TextBox tb)
        {
            string s1 = tb.Text;

            if (decimal.TryParse(s1, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal valueIfValid) || s1 == string.Empty || s1 == "-" || s1.LastOrDefault() == '.')
            {
                if (!double.IsNaN(GetMaxVal(tb)))
                {
                    if ((double)valueIfValid > GetMaxVal(tb))
                        return false;
                }
                if (!double.IsNaN(GetMinVal(tb)))
                {
                    // A value that is not negative may be the start of one that reaches the
                    // minimum (the 1 of 10, or the emptied field), so only a negative one is refused.
                    if ((double)valueIfValid < GetMinVal(tb) && valueIfValid < 0)
                        return false;
                }
                if (s1.Contains('-') && GetMinVal(tb) >= 0)
                    return false;
                if (s1.Contains('.') && GetIsInteger(tb))
                    return false;
                return true;
            }

            return false;
        }
    }
}
