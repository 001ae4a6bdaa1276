/*
 * Lets the user drag an element around a Canvas with the mouse by setting the ElementParam
 * attached property on whatever element should receive the clicks. Setting the property hooks that
 * element's mouse handlers. Clearing it unhooks them. MouseDown records the pointer and captures
 * the mouse. Each MouseMove shifts the ElementParam element's Canvas.Left and Canvas.Top by the
 * pointer delta, as long as the element stays inside its ancestor Canvas. MouseUp releases
 * capture. All drag state lives in static fields shared by every element.
 */
namespace PriteTia.Behaviors {
    using PriteTia.Common;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class MoveInCanvasBehavior
    {
        /// <summary>
        /// The value is the element that gets moved, so the element that is clicked can differ from
        /// the element that moves.
        /// </summary>
        public static DependencyProperty ElementParamProperty =
             DependencyProperty.RegisterAttached("ElementParam", typeof(UIElement),
                 typeof(MoveInCanvasBehavior),
                 new FrameworkPropertyMetadata(null, ElementParamChanged));

        public static UIElement GetElementParam(DependencyObject target)
        {
            return (UIElement)target.GetValue(ElementParamProperty);
        }

        public static void SetElementParam(DependencyObject target, UIElement value)
        {
            target.SetValue(ElementParamProperty, value);
        }

        static void ElementParamChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = sender as UIElement;
            if(element != null) {
                if(e.NewValue != null) {
                    element.MouseDown += Element_MouseDown;
                    element.MouseUp += Element_MouseUp;
                    // Removing MouseMove before adding it keeps exactly one MouseMove handler when
                    // the value changes from one element to another.
                    element.MouseMove -= Element_MouseMove;
                    element.MouseMove += Element_MouseMove;
                }
                else {
                    element.MouseDown -= Element_MouseDown;
                    element.MouseUp -= Element_MouseUp;
                    element.MouseMove -= Element_MouseMove;
                }
            }
        }

        /// <summary>
        /// These fields are static and shared by every element using the behavior, so only one drag
        /// can be tracked at a time.
        /// </summary>
        static double _mouseXPosition;
        static double _mouseYPosition;
        static bool _isMouseCaptured;

        static void Element_MouseDown(object sender, MouseButtonEventArgs e)
        {
            UIElement element = sender as UIElement;
            _mouseXPosition = e.GetPosition(null).X;
            _mouseYPosition = e.GetPosition(null).Y;
            _isMouseCaptured = true;
            // Capture keeps MouseMove and MouseUp arriving at this element even if a fast drag
            // carries the pointer off it.
            element.CaptureMouse();
        }

        static void Element_MouseMove(object sender, MouseEventArgs e)
        {
            // The sender is the clicked element; its attached value is the element whose Canvas
            // coordinates change.
            Element_MouseMove(GetElementParam((DependencyObject)sender), sender, e);
        }

        static void Element_MouseMove(UIElement parent, object sender, MouseEventArgs e)
        {
            if(_isMouseCaptured) {
                // Positions are taken relative to the root (null). For example, a last X of 100
                // and a current X of 110 give a deltaX of 10.
                double deltaX = e.GetPosition(null).X - _mouseXPosition;
                double deltaY = e.GetPosition(null).Y - _mouseYPosition;


                double left = (double)parent.GetValue(Canvas.LeftProperty) + deltaX;
                double top = (double)parent.GetValue(Canvas.TopProperty) + deltaY;


                // Canvas.Left and Canvas.Top are NaN until set, so an unpositioned element jumps
                // to 1 rather than keeping the NaN.
                if(double.IsNaN(left)) {
                    left = 1;
                }

                if(double.IsNaN(top)) {
                    top = 1;
                }

                //Проверка - не закрывается ли элемент границами внешнего контэйнера
                bool bSetCoords = left > 0 && top > 0;
                if(bSetCoords) {
                    Canvas parentCanvas = Utl.FindAncestor<Canvas>(parent);
                    // Example: Left 60 plus ActualWidth 40 is 100, which exceeds a Canvas width of
                    // 90, so the move is refused. Without a Canvas ancestor, only the
                    // positive-coordinate check applies.
                    if(parentCanvas != null && parent as FrameworkElement != null) {
                        bSetCoords &= (left + ((FrameworkElement)parent).ActualWidth) <= parentCanvas.ActualWidth;
                        bSetCoords &= (top + ((FrameworkElement)parent).ActualHeight) <= parentCanvas.ActualHeight;
                    }
                }

                if(bSetCoords) {
                    parent.SetValue(Canvas.LeftProperty, left);
                    parent.SetValue(Canvas.TopProperty, top);
                }

                // The baseline advances even when a move is refused, so motion blocked at an edge
                // is dropped rather than saved up for later.
                _mouseXPosition = e.GetPosition(null).X;
                _mouseYPosition = e.GetPosition(null).Y;
            }
        }

        static void Element_MouseUp(object sender, MouseButtonEventArgs e)
        {
            UIElement element = sender as UIElement;
            _isMouseCaptured = false;
            element.ReleaseMouseCapture();

            // -1 marks that no drag is in progress; these values are not read again until the next
            // MouseDown resets them.
            _mouseXPosition = -1;
            _mouseYPosition = -1;
        }
    }
}
