/*
 * Window commands shared by the behaviors. MaximizeCommand, executed on a window, remembers its
 * bounds and makes it fill the work area; executed on a window that fills the work area, it puts
 * the remembered bounds back.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace PriteTia.Commands
{
    public static class ViewCommands
    {
        public static readonly ICommand MaximizeCommand = new MaximizeWindowCommand();

        private class MaximizeWindowCommand : ICommand
        {
            private readonly Dictionary<Window, Rect> _restoreBounds = new Dictionary<Window, Rect>();

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                return parameter is Window;
            }

            public void Execute(object parameter)
            {
                var window = (Window)parameter;
                Rect workArea = SystemParameters.WorkArea;
                Rect bounds;

                if (window.Width == workArea.Width && window.Height == workArea.Height)
                {
                    if (!_restoreBounds.TryGetValue(window, out bounds))
                        return;
                    _restoreBounds.Remove(window);
                }
                else
                {
                    _restoreBounds[window] = new Rect(window.Left, window.Top, window.Width, window.Height);
                    bounds = workArea;
                }

                window.Left = bounds.Left;
                window.Top = bounds.Top;
                window.Width = bounds.Width;
                window.Height = bounds.Height;
            }
        }
    }
}
