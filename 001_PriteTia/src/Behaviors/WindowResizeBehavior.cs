/*
 * Gives a window custom edge resizing, with a rubber-band outline, once the attached IsEnabled
 * property is set on an element inside it. A left press within 5 px of the right, left or bottom
 * edge sets one direction flag, shows a transparent outline window and starts a background loop.
 * Every 20 ms that loop marshals to the dispatcher to stretch the outline after the mouse and to
 * poll the button. On release it clears the flags, applies the outline's bounds to the real window
 * within its Min/Max limits and closes the outline. All drag state is static and _wnd is
 * reassigned by each handler, so windows using the behavior share one drag at a time. Maximizing
 * is intercepted and sent to ViewCommands.MaximizeCommand.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Threading;
using PriteTia.Commands;

namespace PriteTia.Behaviors
{
    /// <summary>
    /// Класс, содержащий привязываемые свойства
    /// для привязки обработчиков к событиям изменения размеров окна.
    /// </summary>
	class WindowResizeBehavior
	{
        /// <summary>
        /// Signature for the UI-thread callbacks that UpdateSizeLoop passes to Dispatcher.Invoke.
        /// </summary>
        private delegate void RefreshDelegate();

        #region IsEnabled

        /// <summary>
        /// Зарегистрированное свойство.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(WindowResizeBehavior),
            new UIPropertyMetadata(false, OnEnabledStateChanged));

        /// <summary>
        /// Возвращает значение свойства.
        /// </summary>
        /// <param name="source">Элемент.</param>
        /// <returns>Значение свойства.</returns>
        public static bool GetIsEnabled(DependencyObject source)
        {
            return Convert.ToBoolean(source.GetValue(IsEnabledProperty));
        }

        /// <summary>
        /// Присваивает значение свойству.
        /// </summary>
        /// <param name="source">Элемент.</param>
        /// <param name="value">Значение свойства.</param>
        public static void SetIsEnabled(DependencyObject source, bool value)
        {
            source.SetValue(IsEnabledProperty, value);
        }

        #endregion

        #region OnEnabledStateChanged

        /// <summary>
        /// Window most recently handled by any handler; ResizeWindow's constructor reads its corner
        /// radius, so it must be set before an outline is built.
        /// </summary>
        private static Window _wnd;
        /// <summary>
        /// Borderless transparent window holding only a 3 px black border; it is resized during the
        /// drag so the real window changes size once, on release.
        /// </summary>
        private class ResizeWindow : Window
        {
            public ResizeWindow()
            {
                this.AllowsTransparency = true;
                this.WindowStyle = WindowStyle.None;
                this.Background = Brushes.Transparent;
                this.ShowInTaskbar = false;
                // The border copies the real window's corner radius so the outline matches its
                // shape.
                this.AddChild(new Border()
                {
                    BorderBrush = Brushes.Black,
                    BorderThickness = new Thickness(3.0),
                    CornerRadius = Styles.WindowDictionaryProperties.GetWindowCornerRadius(_wnd)
                });
            }
        }

        private static ResizeWindow _resWnd;
        /// <summary>
        /// Screen point of the press; sizes are computed from the mouse's offset from this point.
        /// </summary>
        private static Point _resizePoint;
        private static Size _resizeSize;
        private static Point _resizeWindowPoint;
        /// <summary>
        /// A press sets at most one of these five flags, and any set flag keeps UpdateSizeLoop
        /// running.
        /// </summary>
        private static bool _resizeRight = false;
        private static bool _resizeLeft = false;
        private static bool _resizeDown = false;
        private static bool _resizeDownRight = false;
        private static bool _resizeDownLeft = false;



        private static void OnEnabledStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Handlers are attached only if the element already sits in a window when the property
            // changes.
            _wnd = Window.GetWindow(sender as UIElement);
            if (_wnd != null)
            {
                // Removing before adding keeps one subscription per window however often the
                // property is set.
                _wnd.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(Window_MouseLeftButtonDown);
                _wnd.PreviewMouseMove -= new MouseEventHandler(Window_MouseMove);
                _wnd.StateChanged -= Window_StateChanged;

                bool isEnabled = ((e.NewValue != null) && (e.NewValue.GetType() == typeof(bool))) ? (bool)e.NewValue : false;

                // Windows whose ResizeMode forbids resizing get no handlers, even with the
                // property set to true.
                if (isEnabled && (_wnd.ResizeMode == ResizeMode.CanResize || _wnd.ResizeMode == ResizeMode.CanResizeWithGrip))
                {
                    _wnd.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(Window_MouseLeftButtonDown);
                    _wnd.PreviewMouseMove += new MouseEventHandler(Window_MouseMove);
                    _wnd.StateChanged += Window_StateChanged;
                }
            }
        }

        private static void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _wnd = (Window)sender;
            if (IsResizable())
            {
                // Screen coordinates stay valid while the outline window, not the real one,
                // follows the mouse.
                _resizePoint = _wnd.PointToScreen(Mouse.GetPosition(_wnd)); // Получаем точку, где нажали мышкой
                _resizeSize = new Size(_wnd.Width, _wnd.Height); // Запоминаем начальный размер окна
                _resizeWindowPoint = new Point(_wnd.Left, _wnd.Top); // Запоминаем начальную позицию окна
                var right = e.GetPosition(_wnd).X;
                var down = e.GetPosition(_wnd).Y;

                // Corners are tested before single edges. For a 400×300 window, a press at (398,
                // 297) is bottom-right and one at (2, 150) is the left edge. The top edge is never
                // a resize zone.
                if (down >= _wnd.Height - 5 && right >= _wnd.Width - 5) _resizeDownRight = true;
                else if (down >= _wnd.Height - 5 && right <= 5) _resizeDownLeft = true;
                else if (down >= _wnd.Height - 5) _resizeDown = true;
                else if (right >= _wnd.Width - 5) _resizeRight = true;
                else if (right <= 5) _resizeLeft = true;

                // Если установлен хотя бы один из флагов - показываем рамку изменения размера окна
                if (_resizeDownRight || _resizeDownLeft || _resizeDown || _resizeRight || _resizeLeft) SetResizeBorder();
                // Started after every press that passes IsResizable; with no flag set it exits at
                // once after resetting the cursor to the arrow.
                Task.Factory.StartNew(UpdateSizeLoop);
            }
        }


        private static void Window_MouseMove(object sender, MouseEventArgs e)
        {
            _wnd = (Window)sender;
            if (IsResizable())
            {
                var right = e.GetPosition(_wnd).X;
                var down = e.GetPosition(_wnd).Y;

                // A set flag keeps its cursor during a drag even after the pointer leaves the 5 px
                // band.
                if (_resizeDownRight || (down >= _wnd.Height - 5 && right >= _wnd.Width - 5))
                {
                    // Устанавливаем иконку изменения размера
                    _wnd.Cursor = Cursors.SizeNWSE;

                }
                else if (_resizeDownLeft || (down >= _wnd.Height - 5 && right <= 5))
                {
                    // Устанавливаем иконку изменения размера
                    _wnd.Cursor = Cursors.SizeNESW;
                }
                else if (_resizeDown || (down >= _wnd.Height - 5))
                {
                    // Устанавливаем иконку изменения размера
                    _wnd.Cursor = Cursors.SizeNS;
                }
                else if (_resizeRight || (right >= _wnd.Width - 5))
                {
                    // Устанавливаем иконку изменения размера
                    _wnd.Cursor = Cursors.SizeWE;
                }
                else if (_resizeLeft || (right <= 5))
                {
                    // Устанавливаем иконку изменения размера
                    _wnd.Cursor = Cursors.SizeWE;
                }
                else
                {
                    // Сбрасываем курсор
                    _wnd.Cursor = null;
                }
            }
        }

        private static void Window_StateChanged(object sender, EventArgs e)
        {
            // The native maximize is undone and replaced by the shared command, with the window as
            // its parameter.
            if (((Window)sender).WindowState == WindowState.Maximized)
            {
                ((Window)sender).WindowState = WindowState.Normal;
                ViewCommands.MaximizeCommand.Execute(sender);
            }
        }

        private static void UpdateSizeLoop()
        {
            // Runs on a thread-pool thread; Dispatcher.Invoke is synchronous, so each step
            // finishes on the UI thread before the next begins.
            try
            {
                // Цикл окна, обновляющего размер окна на экране (_resWnd)
                while (_resizeDownRight || _resizeDownLeft || _resizeDown || _resizeLeft || _resizeRight)
                {
                    // The size update runs before the release check, so the last pointer position
                    // reaches the outline before it is closed.
                    _wnd.Dispatcher.Invoke(DispatcherPriority.Render, new RefreshDelegate(UpdateSize));
                    _wnd.Dispatcher.Invoke(DispatcherPriority.Render, new RefreshDelegate(UpdateMouseDown));
                    // About 50 outline updates per second.
                    Thread.Sleep(20);
                }
                // Изменение курсора
                _wnd.Dispatcher.Invoke(DispatcherPriority.Render, new RefreshDelegate(SetArrowCursor));
            }
            catch (Exception)
            {
                ; // Окно могло быть закрыто раньше, чем завершилось изменение размера.
            }
        }

        private static void SetArrowCursor()
        {
            _wnd.Cursor = Cursors.Arrow; // Изменяем курсор
        }

        private static void UpdateSize()
        {
            try
            {
                // Example: with a press at screen Y 500 and a starting height of 300, a pointer at
                // Y 540 gives a bottom-edge height of 300 − (500 − 540) = 340.
                Point point = _wnd.PointToScreen(Mouse.GetPosition(_wnd)); // Определяем текущую позицию на экране

                #region Изменение размера окон в зависимости от флагов

                if (_resizeDownRight)
                {
                    _resWnd.Height = _resizeSize.Height - (_resizePoint.Y - point.Y);
                    _resWnd.Width = _resizeSize.Width - (_resizePoint.X - point.X);
                }
                else if (_resizeDownLeft)
                {
                    _resWnd.Height = _resizeSize.Height - (_resizePoint.Y - point.Y);
                    // For left-side drags the width grows as the pointer moves left, and Left
                    // shifts by the same amount so the right edge stays put. Example: a press at X
                    // 100 on a window at Left 100 with width 400, and a pointer at X 80, give
                    // width 420 and Left 80.
                    _resWnd.Width = _resizeSize.Width + (_resizePoint.X - point.X);
                    _resWnd.Left = _resizeWindowPoint.X - (_resizePoint.X - point.X);
                }
                else if (_resizeRight)
                {
                    _resWnd.Width = _resizeSize.Width - (_resizePoint.X - point.X);
                }
                else if (_resizeDown)
                {
                    _resWnd.Height = _resizeSize.Height - (_resizePoint.Y - point.Y);
                }
                else if (_resizeLeft)
                {
                    _resWnd.Width = _resizeSize.Width + (_resizePoint.X - point.X);
                    _resWnd.Left = _resizeWindowPoint.X - (_resizePoint.X - point.X);
                }
                #endregion
            }
            catch { ; }
        }

        private static void UpdateMouseDown()
        {
            // The button state is polled because the press handler cannot observe the release
            // directly.
            if (Mouse.LeftButton == MouseButtonState.Released)
            {
                _resizeDownRight = false;
                _resizeDownLeft = false;
                _resizeRight = false;
                _resizeLeft = false;
                _resizeDown = false;
                CloseResizeBorder();
            }
        }

        /// <summary>
        /// Метод показа окна изменения размера.
        /// </summary>
        private static void SetResizeBorder()
        {
            // Mouse capture keeps mouse input routed to the real window while the pointer is over
            // the outline or outside.
            _wnd.CaptureMouse();
            // A fresh outline is made for each drag and placed exactly over the window.
            _resWnd = new ResizeWindow();
            _resWnd.Top = _wnd.Top;
            _resWnd.Left = _wnd.Left;
            _resWnd.Width = _wnd.Width;
            _resWnd.Height = _wnd.Height;
            _resWnd.Show();
        }

        private static void CloseResizeBorder()
        {
            _wnd.ReleaseMouseCapture();
            _wnd.Top = _resWnd.Top;
            _wnd.Left = _resWnd.Left;
            // Max is checked before Min. Example: with MaxWidth 800, an outline 900 wide gives the
            // window a width of 800.
            if (!double.IsInfinity(_wnd.MaxWidth) && _resWnd.Width > _wnd.MaxWidth) { _wnd.Width = _wnd.MaxWidth; }
            else if (!double.IsInfinity(_wnd.MinWidth) && _resWnd.Width < _wnd.MinWidth) { _wnd.Width = _wnd.MinWidth; }
            else { _wnd.Width = _resWnd.Width; }
            if (!double.IsInfinity(_wnd.MaxHeight) && _resWnd.Height > _wnd.MaxHeight) { _wnd.Height = _wnd.MaxHeight; }
            else if (!double.IsInfinity(_wnd.MinHeight) && _resWnd.Height < _wnd.MinHeight) { _wnd.Height = _wnd.MinHeight; }
            else { _wnd.Height = _resWnd.Height; }
            _resWnd.Close();
            // Cleared so the next drag builds its own outline.
            _resWnd = null;
        }

        /// <summary>
        /// Returns false only when both dimensions are at their limit. A side with a finite maximum
        /// is at its limit when it equals that maximum. A side without one is at its limit when it
        /// equals the work area's extent. Example: an unbounded window of exactly work-area size is
        /// not resizable.
        /// </summary>
        private static bool IsResizable()
        {
            return !(
                (!double.IsInfinity(_wnd.MaxWidth) || _wnd.Width == SystemParameters.WorkArea.Width) &&
                (!double.IsInfinity(_wnd.MaxHeight) || _wnd.Height == SystemParameters.WorkArea.Height) &&
                (double.IsInfinity(_wnd.MaxWidth) || _wnd.Width == _wnd.MaxWidth) &&
                (double.IsInfinity(_wnd.MaxHeight) || _wnd.Height == _wnd.MaxHeight));
        }

        #endregion
	}
}
