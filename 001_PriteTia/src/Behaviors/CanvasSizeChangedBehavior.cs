/*
 * Keeps every child of a Canvas centred in it while the attached IsEnabled is true. Enabling
 * subscribes to the canvas's SizeChanged event, and each resize recomputes Left and Top for all
 * FrameworkElement children from the current actual sizes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PriteTia.Behaviors
{
    public class CanvasSizeChangedBehavior
    {

        // Using a DependencyProperty as the backing store for IsEnabled.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool),
            typeof(CanvasSizeChangedBehavior), new UIPropertyMetadata(false, OnEnabledStateChanged));

        public static bool GetIsEnabled(DependencyObject source)
        {
            return System.Convert.ToBoolean(source.GetValue(IsEnabledProperty));
        }

        public static void SetIsEnabled(DependencyObject source, bool value)
        {
            source.SetValue(IsEnabledProperty, value);
        }

        private static void OnEnabledStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if ((sender as Canvas) != null)
            {
                (sender as Canvas).SizeChanged -= new SizeChangedEventHandler(Canvas_SizeChanged);
                
                // The handler is removed first, so repeated enabling never stacks handlers and
                // false leaves it detached.
                if(e.NewValue != null && e.NewValue.GetType() == typeof(bool) && Convert.ToBoolean(e.NewValue))
                    (sender as Canvas).SizeChanged += new SizeChangedEventHandler(Canvas_SizeChanged);
            }
        }

        private static void Canvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Canvas parentCanvas = sender as Canvas;
            FrameworkElement currentChild;
            // Runs only when the canvas itself resizes; a child that changes size on its own is
            // not re-centred. Children that are not FrameworkElements are skipped.
            foreach (var child in parentCanvas.Children)
            {
                currentChild = child as FrameworkElement;
                if (currentChild != null)
                {
                    // Example: a canvas 400 wide and a child 100 wide give Left 150; a child wider
                    // than the canvas gets a negative offset and overflows evenly on both sides.
                    currentChild.SetValue(Canvas.LeftProperty, (parentCanvas.ActualWidth - currentChild.ActualWidth) / 2);
                    currentChild.SetValue(Canvas.TopProperty, (parentCanvas.ActualHeight - currentChild.ActualHeight) / 2);
                }
            }
        }
    }
}
