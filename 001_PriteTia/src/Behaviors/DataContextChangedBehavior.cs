/*
 * Lets an attached bool property make a FrameworkElement drop any fixed size whenever it gets a
 * data context. Turning the property on subscribes a handler to the element's DataContextChanged
 * event. The handler resets Width and Height to NaN when the new data context is not null. Turning
 * the property off only removes the handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PriteTia.Behaviors
{
    public class DataContextChangedBehavior
    {
        #region IsEnabled

        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(DataContextChangedBehavior),
            new UIPropertyMetadata(false, OnEnabledStateChanged));

        public static bool GetIsEnabled(DependencyObject source)
        {
            return Convert.ToBoolean(source.GetValue(IsEnabledProperty));
        }

        public static void SetIsEnabled(DependencyObject source, bool value)
        {
            source.SetValue(IsEnabledProperty, value);
        }

        #endregion

        #region OnEnabledStateChanged

        private static void OnEnabledStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Targets that are not FrameworkElements are ignored, because only that type has
            // DataContextChanged.
            if (sender as FrameworkElement == null) return;

            (sender as FrameworkElement).DataContextChanged -= UserControl_DataContextChanged;

            // The handler is always removed first, so setting true twice leaves only one
            // subscription, and it is re-added only for a real true value.
            if (e.NewValue != null && e.NewValue.GetType() == typeof(bool) && Convert.ToBoolean(e.NewValue))
                (sender as FrameworkElement).DataContextChanged += UserControl_DataContextChanged;
        }

        #endregion

        #region UserControl_DataContextChanged

        private static void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NaN returns the element to automatic sizing; a null data context leaves the current
            // size in place.
            if ((sender as FrameworkElement).DataContext != null)
            {
                (sender as FrameworkElement).Width = Double.NaN;
                (sender as FrameworkElement).Height = Double.NaN;
            }
        }

        #endregion
    }
}
