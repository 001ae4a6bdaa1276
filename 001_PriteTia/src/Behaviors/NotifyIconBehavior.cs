/*
 * Turns a window into one that hides to the system tray when minimised and comes back when the
 * tray icon is clicked. Setting the attached IsEnabled to true on a Window hooks its state,
 * visibility and closing events, and creates the tray icon if none exists yet. Minimising hides
 * the window and shows a balloon notice, visibility changes keep the icon shown only while the
 * window is hidden, and closing disposes the icon. The icon and the last non-minimised state are
 * static, so every window using the behavior shares one icon and one stored state.
 */
using System.Windows;
using System.Reflection;
using System;
using System.Windows.Forms;

namespace PriteTia.Behaviors
{
    public class NotifyIconBehavior
    {
        /// <summary>
        /// Created by the first enabled window and reset to null on close, so the next enable
        /// builds a fresh icon tied to that window.
        /// </summary>
        private static NotifyIcon _notifyIcon;
        /// <summary>
        /// Only ever holds Normal or Maximized, because minimised states are never stored; the
        /// click handler restores the window to it.
        /// </summary>
        private static WindowState _storedWindowState = WindowState.Normal;

        // Using a DependencyProperty as the backing store for IsEnabled.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(NotifyIconBehavior), new UIPropertyMetadata(false, OnEnabledStateChanged));

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        private static void OnEnabledStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if ((sender as Window) != null)
            {
                var wnd = (sender as Window);

                // Removing the handlers first means setting true twice does not attach them twice,
                // and setting false leaves none attached.
                wnd.StateChanged -= Window_StateChanged;
                wnd.IsVisibleChanged -= Window_IsVisibleChanged;
                wnd.Closing -= Window_Closing;

                if (e.NewValue != null && e.NewValue.GetType() == typeof(bool) && Convert.ToBoolean(e.NewValue))
                {
                    wnd.StateChanged += Window_StateChanged;
                    wnd.IsVisibleChanged += Window_IsVisibleChanged;
                    wnd.Closing += Window_Closing;

                    if (_notifyIcon == null)
                    {
                        _notifyIcon = new NotifyIcon();
                        _notifyIcon.BalloonTipText = "The application has been minimised. Click the tray icon to show.";
                        _notifyIcon.BalloonTipTitle = wnd.Title;
                        _notifyIcon.Text = wnd.Title;
                        // The icon shown in the tray is the one associated with the entry
                        // assembly's file.
                        _notifyIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().Location);
                        // The delegate captures the window that created the icon, so clicks always
                        // restore that window. Show raises IsVisibleChanged, which hides the icon,
                        // before the stored state is applied.
                        _notifyIcon.Click += 
                            delegate 
                            {
                                wnd.Show();
                                wnd.WindowState = _storedWindowState;
                            };
                    }
                }
            }
        }

        static void Window_StateChanged(object sender, EventArgs e)
        {
            var wnd = sender as Window;

            if (wnd != null)
            {
                if (wnd.WindowState == WindowState.Minimized)
                {
                    wnd.Hide();

                    if (_notifyIcon != null)
                        _notifyIcon.ShowBalloonTip(2000);
                }
                else
                    _storedWindowState = wnd.WindowState;
            }
        }

        static void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var wnd = sender as Window;

            if (wnd != null)
            {
                if (_notifyIcon != null)
                    _notifyIcon.Visible = !wnd.IsVisible;
            }
        }

        static void Window_Closing(object sender, EventArgs e)
        {
            if (_notifyIcon != null)
                _notifyIcon.Dispose();

            _notifyIcon = null;
        }
    }
}
