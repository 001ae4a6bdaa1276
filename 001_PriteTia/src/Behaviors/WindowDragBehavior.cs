/*
 * Lets XAML switch on, per element, an attached boolean that makes a left-button press on that
 * element drag its hosting window, and a double click run the maximize command on it. Changing the
 * value adds or removes a preview mouse-down handler, and that handler finds the window with
 * Window.GetWindow.
 */
using System;
using System.Windows;
using System.Windows.Input;
using PriteTia.Commands;

namespace PriteTia.Behaviors
{
	public class WindowDragBehavior
	{
		public static readonly DependencyProperty IsEnabledProperty =
		DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(WindowDragBehavior),
											new UIPropertyMetadata(false, OnEnabledStateChanged));

		public static bool GetIsEnabled(DependencyObject source)
		{
			return Convert.ToBoolean(source.GetValue(IsEnabledProperty));
		}

		public static void SetIsEnabled(DependencyObject source, bool value)
		{
			source.SetValue(IsEnabledProperty, value);
		}

		private static void OnEnabledStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			if (sender as UIElement != null)
			{
				var element = sender as UIElement;
				// Removing the handler first keeps at most one subscription when true is set
				// repeatedly, and leaves none when the value turns false.
				element.PreviewMouseLeftButtonDown -= element_MouseDown;

				if (e.NewValue != null && e.NewValue.GetType() == typeof(bool) && Convert.ToBoolean(e.NewValue))
				{
					element.PreviewMouseLeftButtonDown += element_MouseDown;
				}
			}
		}

		private static void element_MouseDown(object sender, MouseButtonEventArgs e)
		{
			var window = Window.GetWindow(sender as UIElement);

			if (window != null)
			{
				if (e.ClickCount == 2)
				{
					ViewCommands.MaximizeCommand.Execute(window);
				}
				else
				{
					// Dragging is skipped only when both height and width equal the work area, so
					// a window exactly filling the screen stays put.
					if (window.Height != SystemParameters.WorkArea.Height ||
						window.Width != SystemParameters.WorkArea.Width)
						window.DragMove();
				}
			}
		}
	}
}
