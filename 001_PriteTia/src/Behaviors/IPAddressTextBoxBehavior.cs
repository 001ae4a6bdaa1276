/*
 * Attached properties that turn a TextBox into an IP-address entry field. Setting
 * SelectionBackground to any non-null FrameworkElement hooks paste, copy, focus and text-change
 * handlers, and setting it to anything else unhooks them. The referenced element also acts as a
 * mode flag: gaining focus hides it, and only while it is Visible do paste and copy work with an
 * IPAddress held in the IP attached property instead of the box's text. Separately, once the text
 * reaches three characters with the caret at index 2 or later, focus moves on to the next control.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PriteTia.Behaviors
{
    class IPAddressTextBoxBehavior
    {
        /// <summary>
        /// The element's Visibility is both written by the focus handler and read by the copy and
        /// paste handlers, so those handlers assume this value is non-null while they are attached.
        /// </summary>
        public static readonly DependencyProperty SelectionBackgroundProperty =
          DependencyProperty.RegisterAttached(
              "SelectionBackground",
              typeof(FrameworkElement),
              typeof(IPAddressTextBoxBehavior),
              new UIPropertyMetadata(null, OnSelectionBackgroundChanged));

        public static FrameworkElement GetSelectionBackground(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(SelectionBackgroundProperty);
        }

        public static void SetSelectionBackground(
          DependencyObject obj, FrameworkElement value)
        {
            obj.SetValue(SelectionBackgroundProperty, value);
        }

        private static void OnSelectionBackgroundChanged(
          DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Every handler is removed before any is added, so assigning a new element does not
            // subscribe a second time, and assigning null leaves the box with no handlers at all.
            if (sender as TextBox != null)
            {
                // Remove the copy/paste handlers.
                DataObject.RemovePastingHandler(
                  sender, OnClipboardPaste);
                DataObject.RemoveCopyingHandler(
                  sender, OnClipboardCopy);

                // Remove getting focus handler.
                (sender as TextBox).GotFocus -= TextBox_GotFocus;

                // Remove text changed handler.
                (sender as TextBox).TextChanged -= TextBox_TextChanged;

                // Hook the new value if the user wants to enable
                // the behavior.
                if (e.NewValue as FrameworkElement != null)
                {
                    // Add the copy/paste handlers.
                    DataObject.AddPastingHandler(
                      sender, OnClipboardPaste);
                    DataObject.AddCopyingHandler(
                      sender, OnClipboardCopy);

                    // Add getting focus handler.
                    (sender as TextBox).GotFocus += TextBox_GotFocus;

                    // Add text changed handler.
                    (sender as TextBox).TextChanged += TextBox_TextChanged;
                }
            }
        }

        /// <summary>
        /// Holds the address from the last successful paste and is the source for copy. It has no
        /// change callback, so setting it never changes the TextBox's Text.
        /// </summary>
        public static readonly DependencyProperty IPProperty =
          DependencyProperty.RegisterAttached(
              "IP",
              typeof(IPAddress),
              typeof(IPAddressTextBoxBehavior),
              new UIPropertyMetadata(null));

        public static IPAddress GetIP(DependencyObject obj)
        {
            return (IPAddress)obj.GetValue(IPProperty);
        }

        public static void SetIP(
          DependencyObject obj, IPAddress value)
        {
            obj.SetValue(IPProperty, value);
        }

        private static void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // This class only ever hides the element, so copy and paste fall back to normal text
            // handling from the first focus until something else makes it Visible again.
            GetSelectionBackground((DependencyObject)sender).Visibility = Visibility.Hidden;

            // When the user uses the tab to focus this control.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                if (sender as TextBox != null)
                {
                    (sender as TextBox).SelectAll();
                }
            }
        }

        private static void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Example: with "19" and the caret at 2 nothing happens; typing "2" gives "192" with
            // the caret at 3, and focus jumps on.
            if ((sender as TextBox) != null && (sender as TextBox).Text != null &&
                (sender as TextBox).Text.Length >= 3 &&
                (sender as TextBox).CaretIndex >= 2)
            {
                TraversalRequest request =
                  new TraversalRequest(FocusNavigationDirection.Next);
                // Wrapped lets focus go from the last focusable element back to the first instead
                // of stopping.
                request.Wrapped = true;
                (sender as TextBox).MoveFocus(request);
            }
        }

        private static void OnClipboardPaste(object sender,
          DataObjectPastingEventArgs e)
        {
            string pastedText = e.SourceDataObject.GetData(
              e.FormatToApply) as string;
            // Empty or non-string data skips all of this, and the default paste runs unchanged.
            if (!string.IsNullOrEmpty(pastedText))
            {
                // Trim any invalid text off + remove all space in the text.
                pastedText = pastedText.Trim();
                pastedText = pastedText.Replace("\r", string.Empty);
                pastedText = pastedText.Replace("\n", string.Empty);
                pastedText = pastedText.Replace(" ", string.Empty);

                // Only deal with a valid IP address or else it will throw an exception.
                if (GetSelectionBackground((DependencyObject)sender).Visibility == Visibility.Visible)
                {
                    // On success the paste is cancelled, so the box's text stays as it was and
                    // only IP changes. If parsing throws, the exception is swallowed, the command
                    // is not cancelled, and the cleaned-up text is not used; the original
                    // clipboard text is pasted as usual.
                    try
                    {
                        SetIP(sender as TextBox, System.Net.IPAddress.Parse(pastedText));
                        e.CancelCommand();
                    }
                    catch { }
                }
            }
        }

        private static void OnClipboardCopy(object sender, DataObjectCopyingEventArgs e)
        {
            IPAddress ip = GetIP(sender as TextBox);
            if (GetSelectionBackground((DependencyObject)sender).Visibility == Visibility.Visible && ip != null)
            {
                // The copy itself is not cancelled. The clipboard writes are queued on the current
                // synchronization context, so they run after this handler returns and replace what
                // the normal copy placed, leaving ip.ToString() on the clipboard.
                Task.Factory.StartNew(() =>
                {
                    Clipboard.Clear();
                    Clipboard.SetText(ip.ToString());
                }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
    }
}
