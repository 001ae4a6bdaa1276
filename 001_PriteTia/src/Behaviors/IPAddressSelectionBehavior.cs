/*
 * Shows a highlight element when the user drags horizontally across, or presses Ctrl+A in, an
 * element that has the attached SelectionBackground set. Setting it to a FrameworkElement hooks
 * preview mouse, key and focus events on the owner. The highlight becomes Visible after a drag of
 * more than 50 pixels or Ctrl+A, and is collapsed when the owner loses focus. Mouse down starts
 * tracking, each move adds distance, and mouse up resets it. The drag state is static, so all
 * elements share one drag at a time.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace PriteTia.Behaviors
{
    class IPAddressSelectionBehavior
    {
        #region Static members

        /// <summary>
        /// X position from the previous mouse event, measured relative to the root element.
        /// </summary>
        private static double _mouseXPosition;
        /// <summary>
        /// Signed running total of horizontal movement since the press; moves in opposite
        /// directions cancel out.
        /// </summary>
        private static double _deltaX;
        private static bool _isMouseCaptured;

        // Using a DependencyProperty as the backing store for SelectionBackground.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectionBackgroundProperty =
            DependencyProperty.RegisterAttached("SelectionBackground", typeof(FrameworkElement), typeof(IPAddressSelectionBehavior), new UIPropertyMetadata(null, OnSelectionBackgroundChanged));

        public static FrameworkElement GetSelectionBackground(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(SelectionBackgroundProperty);
        }

        public static void SetSelectionBackground(DependencyObject obj, FrameworkElement value)
        {
            obj.SetValue(SelectionBackgroundProperty, value);
        }

        private static void OnSelectionBackgroundChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if ((sender as FrameworkElement) != null)
            {
                (sender as FrameworkElement).PreviewMouseDown -= Element_PreviewMouseDown;
                (sender as FrameworkElement).PreviewMouseMove -= Element_PreviewMouseMove;
                (sender as FrameworkElement).PreviewMouseUp -= Element_PreviewMouseUp;
                (sender as FrameworkElement).PreviewKeyDown -= Element_PreviewKeyDown;
                (sender as FrameworkElement).LostFocus -= Element_LostFocus;

                // Handlers are always removed first, so replacing the highlight element does not
                // attach them twice, and a null value leaves the owner unhooked.
                if ((e.NewValue as FrameworkElement) != null)
                {
                    (sender as FrameworkElement).PreviewMouseDown += Element_PreviewMouseDown;
                    (sender as FrameworkElement).PreviewMouseMove += Element_PreviewMouseMove;
                    (sender as FrameworkElement).PreviewMouseUp += Element_PreviewMouseUp;
                    (sender as FrameworkElement).PreviewKeyDown += Element_PreviewKeyDown;
                    (sender as FrameworkElement).LostFocus += Element_LostFocus;
                }
            }
        }

        static void Element_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            _mouseXPosition = e.GetPosition(null).X;
            _isMouseCaptured = true;
        }

        static void Element_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseCaptured)
            {
                // Example: a press at X 100 followed by moves to 130 and 160 gives totals of 30
                // and then 60; the second exceeds 50 and shows the highlight. Dragging back left
                // shrinks the total again.
                _deltaX += e.GetPosition(null).X - _mouseXPosition;
                if (Math.Abs(_deltaX) > 50)
                {
                    GetSelectionBackground((DependencyObject)sender).Visibility = Visibility.Visible;
                }

                // Updated after every move so each step adds only its own distance.
                _mouseXPosition = e.GetPosition(null).X;
            }
        }

        static void Element_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the drag but leaves the highlight as it is; only LostFocus hides it.
            _isMouseCaptured = false;
            _mouseXPosition = -1;
            _deltaX = 0;
        }

        static void Element_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only the left Ctrl key is checked, and the key event is not marked handled, so the
            // owner still processes it.
            if (e.Key == Key.A && Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                GetSelectionBackground((DependencyObject)sender).Visibility = Visibility.Visible;
            }
        }

        private static void Element_LostFocus(object sender, EventArgs e)
        {
            // GetSelectionBackground is non-null here, because the handlers exist only while the
            // property holds a FrameworkElement.
            GetSelectionBackground((DependencyObject)sender).Visibility = Visibility.Collapsed;
        }

        #endregion Static members
    }
}
