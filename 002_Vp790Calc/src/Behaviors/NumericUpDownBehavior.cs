/*
 * Attached behavior that limits a TextBox to values inside an inclusive MinVal..MaxVal range.
 * Setting IsEnable wires keyboard, text-input, paste and copy handlers, and each edit is checked
 * by building the text the box would hold afterwards and rejecting it if that fails. With
 * IsNumeric true the text must parse as a decimal number. With IsNumeric false, typing is blocked
 * and only pasted hex of exactly NumberOfByteInHex bytes, read signed or unsigned per IsSigned, is
 * accepted. Deleting the last character or cutting resets the text to MinVal, or to 0 when MinVal
 * is negative.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Vp790Calc.Behaviors
{
    class NumericUpDownBehavior
    {
        
        

        /// <summary>
        /// Changing this in either direction runs OnIsEnableStateChanged, which does the handler
        /// wiring; the other properties only hold settings read by the handlers.
        /// </summary>
        public static readonly DependencyProperty IsEnableProperty = DependencyProperty.RegisterAttached(
            "IsEnable",
            typeof(bool),
            typeof(NumericUpDownBehavior),
                new UIPropertyMetadata(false, OnIsEnableStateChanged));

        public static bool GetIsEnable(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnableProperty);
        }

        public static void SetIsEnable(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnableProperty, value);
        }


        /// <summary>
        /// Inclusive upper bound. It defaults to 0 like MinVal, so a box with neither set accepts
        /// only 0.
        /// </summary>
        public static readonly DependencyProperty MaxValProperty = DependencyProperty.RegisterAttached(
           "MaxVal",
           typeof(long),
           typeof(NumericUpDownBehavior),
               new UIPropertyMetadata((long)0));

        public static long GetMaxVal(DependencyObject obj)
        {
            return (long)obj.GetValue(MaxValProperty);
        }

        public static void SetMaxVal(DependencyObject obj, long value)
        {
            obj.SetValue(MaxValProperty, value);
        }

        public static readonly DependencyProperty MinValProperty = DependencyProperty.RegisterAttached(
            "MinVal",
            typeof(long),
            typeof(NumericUpDownBehavior),
                new UIPropertyMetadata((long)0));

        public static long GetMinVal(DependencyObject obj)
        {
            return (long)obj.GetValue(MinValProperty);
        }

        public static void SetMinVal(DependencyObject obj, long value)
        {
            obj.SetValue(MinValProperty, value);
        }
        /// <summary>
        /// Byte width expected for hex pastes; only 1, 2 and 4 are handled, and the default 0 makes
        /// every hex paste fail.
        /// </summary>
        public static readonly DependencyProperty NumberOfByteInHexProperty = DependencyProperty.RegisterAttached(
             "NumberOfByteInHex",
             typeof(int),
             typeof(NumericUpDownBehavior),
                 new UIPropertyMetadata(0));

        public static int GetNumberOfByteInHex(DependencyObject obj)
        {
            return (int)obj.GetValue(NumberOfByteInHexProperty);
        }

        public static void SetNumberOfByteInHex(DependencyObject obj, int value)
        {
            obj.SetValue(NumberOfByteInHexProperty, value);
        }
        /// <summary>
        /// True (the default) selects decimal entry; false selects hex mode, where typing and
        /// Ctrl+X are blocked and pasted text is checked as hex.
        /// </summary>
        public static readonly DependencyProperty IsNumericProperty = DependencyProperty.RegisterAttached(
             "IsNumeric",
             typeof(bool),
             typeof(NumericUpDownBehavior),
                 new UIPropertyMetadata(true));

        public static bool GetIsNumeric(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsNumericProperty);
        }

        public static void SetIsNumeric(DependencyObject obj, bool value)
        {
            obj.SetValue(IsNumericProperty, value);
        }

        /// <summary>
        /// Chooses whether hex pastes are read as two's complement signed values; decimal entry
        /// ignores it, since a minus sign is parsed directly.
        /// </summary>
        public static readonly DependencyProperty IsSignedProperty = DependencyProperty.RegisterAttached(
             "IsSigned",
             typeof(bool),
             typeof(NumericUpDownBehavior),
                 new UIPropertyMetadata(false));

        public static bool GetIsSigned(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSignedProperty);
        }

        public static void SetIsSigned(DependencyObject obj, bool value)
        {
            obj.SetValue(IsSignedProperty, value);
        }




        private static void tbb_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;


            // Without this, a trailing space would pass ValidateTextInput, because
            // decimal.TryParse's default style allows surrounding whitespace.
            if (e.Key == Key.Space) e.Handled = true;
            // Ctrl+X (left Ctrl only) in decimal mode copies the whole text, not just the
            // selection, and then resets it to MinVal, or to 0 when MinVal is negative; in hex
            // mode the key is swallowed.
            if (e.Key == Key.X && Keyboard.IsKeyDown(Key.LeftCtrl))  //this is cut
            {
                if (GetIsNumeric(tb))
                {
                    Clipboard.SetText(tb.Text);
                    if (GetMinVal(tb) < 0)
                    {
                        tb.Text = "0";
                    }
                    else
                    {
                        tb.Text = GetMinVal(tb).ToString();
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            // When a single character remains, Backspace or Delete replaces it with the minimum
            // (or 0) instead of emptying the box, e.g. "7" with MinVal 3 becomes "3". The key is
            // then handled so it does not delete that text.
            if (tb.Text.Length == 1)
            {
                if (e.Key == Key.Back || e.Key == Key.Delete)
                {
                    if (GetMinVal(tb) < 0)
                    {
                        tb.Text = "0";
                        e.Handled = true;
                    }
                    else
                    {
                        tb.Text = GetMinVal(tb).ToString();
                        e.Handled = true;
                    }
                }
            }
            // The V key, and C with left Ctrl, pass through so paste and copy commands still reach
            // their clipboard handlers; every other key is blocked in hex mode.
            if (e.Key == Key.V || (e.Key == Key.C && Keyboard.IsKeyDown(Key.LeftCtrl))) return;//this is copy and paste
            if (!GetIsNumeric(tb))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cancels a paste whose text would make the box invalid; clipboard data that is not a
        /// string, or is empty, is let through unchecked.
        /// </summary>
        private static void OnClipboardPaste(object sender, DataObjectPastingEventArgs e)
        {
            TextBox tb = sender as TextBox;
            string clipboard = e.SourceDataObject.GetData(e.FormatToApply) as string;
            if (tb != null && !string.IsNullOrEmpty(clipboard)) if (!ValidatePaste(tb, clipboard)) e.CancelCommand();
        }
        private static void OnClipboardCopy(object sender, DataObjectCopyingEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (!GetIsNumeric(tb))
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Vetoes typed characters that ValidateTextInput rejects, before the TextBox inserts them.
        /// </summary>
        private static void tbb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

            TextBox tb = sender as TextBox;
            if (tb != null && !ValidateTextInput(tb, e.Text)) e.Handled = true;
        }

        /// <summary>
        /// Returns whether inserting newContent would leave valid text. Typing 0 into a box holding
        /// "0" is refused so "00" cannot be typed.
        /// </summary>
        private static bool ValidateTextInput(TextBox tb, string newContent)
        {
            if (tb.Text == "0" && newContent == "0") return false;
            string result = string.Empty;

            try
            {
                // The candidate text replaces the selection if there is one, otherwise it inserts
                // at the caret, e.g. "12" with the caret at 1 and "5" typed becomes "152".
                // Out-of-range indices land in the catch and reject the input.
                if (!string.IsNullOrEmpty(tb.SelectedText))
                {
                    string before = tb.Text.Substring(0, tb.SelectionStart);
                    string after = tb.Text.Substring(tb.SelectionStart + tb.SelectionLength, tb.Text.Length - (tb.SelectionStart + tb.SelectionLength));
                    result = before + newContent + after;
                }
                else
                {
                    string before = tb.Text.Substring(0, tb.CaretIndex);
                    string after = tb.Text.Substring(tb.CaretIndex, tb.Text.Length - tb.CaretIndex);
                    result = before + newContent + after;
                }

            }
            catch
            {
                return false;
            }

            decimal val;
            if (GetIsNumeric(tb))
            {
                // Bounds are inclusive and compared as decimal. With MinVal -100, typing "-"
                // before "5" gives "-5" and is accepted, while a lone "-" fails to parse and is
                // refused.
                if (decimal.TryParse(result, out val))
                {
                    if ((val < GetMinVal(tb)) || (val > GetMaxVal(tb)))
                        return false;
                    return true;
                }
                return false;
            }
            else
            {
                // Hex mode refuses all typed text; hex values enter only through ValidatePaste.
                return false;


            }
        }

        /// <summary>
        /// Builds the candidate text like ValidateTextInput, but in hex mode checks it as hex of a
        /// fixed width instead of refusing it.
        /// </summary>
        private static bool ValidatePaste(TextBox tb, string newContent)
        {
            string result = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(tb.SelectedText))
                {
                    string before = tb.Text.Substring(0, tb.SelectionStart);
                    string after = tb.Text.Substring(tb.SelectionStart + tb.SelectionLength, tb.Text.Length - (tb.SelectionStart + tb.SelectionLength));
                    result = before + newContent + after;
                }
                else
                {
                    string before = tb.Text.Substring(0, tb.CaretIndex);
                    string after = tb.Text.Substring(tb.CaretIndex, tb.Text.Length - tb.CaretIndex);
                    result = before + newContent + after;
                }

            }
            catch
            {
                return false;
            }

            decimal val;
            if (GetIsNumeric(tb))
            {
                if (decimal.TryParse(result, out val))
                {
                    if ((val < GetMinVal(tb)) || (val > GetMaxVal(tb)))
                        return false;
                    return true;
                }
                return false;
            }
            else
            {
                // One 0x, 0X or $ prefix is removed before the digits are counted.
                if (result.StartsWith("0X") || result.StartsWith("0x") || result.StartsWith("$"))
                {
                    if (result.StartsWith("0X") || result.StartsWith("0x"))
                    {
                        result = result.Substring(2);
                    }
                    else
                    {
                        result = result.Substring(1);
                    }
                }

                // The remaining digits must be exactly two per byte of NumberOfByteInHex. The
                // candidate includes the existing text, so pasting "00FF" into a 2-byte box
                // holding "1234" with nothing selected gives 8 digits and is refused; selecting
                // all first lets it pass.
                if ((result.Length % 2 != 0) || (result.Length / 2 != NumericUpDownBehavior.GetNumberOfByteInHex(tb))) return false;

                // Signed widths read the digits as two's complement before the range check, e.g. 2
                // bytes "FF9C" gives -100, which passes only if MinVal is -100 or lower. Non-hex
                // digits throw and are refused by the catch.
                if (NumericUpDownBehavior.GetIsSigned(tb))
                {
                    switch (NumericUpDownBehavior.GetNumberOfByteInHex(tb))
                    {
                        case 1:
                            try
                            {
                                if ((Convert.ToSByte(result, 16) < NumericUpDownBehavior.GetMinVal(tb)) || (Convert.ToSByte(result, 16) > NumericUpDownBehavior.GetMaxVal(tb)))
                                    return false;
                                return true;
                            }
                            catch (Exception) { return false; }

                        case 2:
                            try
                            {
                                if ((Convert.ToInt16(result, 16) < NumericUpDownBehavior.GetMinVal(tb)) || (Convert.ToInt16(result, 16) > NumericUpDownBehavior.GetMaxVal(tb)))
                                    return false;
                                return true;
                            }
                            catch (Exception) { return false; }

                        case 4:
                            try
                            {
                                if ((Convert.ToInt32(result, 16) < NumericUpDownBehavior.GetMinVal(tb)) || (Convert.ToInt32(result, 16) > NumericUpDownBehavior.GetMaxVal(tb)))
                                    return false;
                                return true;
                            }
                            catch (Exception) { return false; }

                        default:
                            return false;

                    }
                }
                else
                {
                    // Unsigned widths compare the plain magnitude, e.g. 1 byte "FF" is 255 and
                    // fails when MaxVal is below 255.
                    switch (NumericUpDownBehavior.GetNumberOfByteInHex(tb))
                    {
                        case 1:
                            try
                            {
                                if ((Convert.ToByte(result, 16) < NumericUpDownBehavior.GetMinVal(tb)) || (Convert.ToByte(result, 16) > NumericUpDownBehavior.GetMaxVal(tb)))
                                    return false;
                                return true;
                            }
                            catch (Exception) { return false; }

                        case 2:
                            try
                            {
                                if ((Convert.ToUInt16(result, 16) < NumericUpDownBehavior.GetMinVal(tb)) || (Convert.ToUInt16(result, 16) > NumericUpDownBehavior.GetMaxVal(tb)))
                                    return false;
                                return true;
                            }
                            catch (Exception) { return false; }

                        case 4:
                            try
                            {
                                if ((Convert.ToUInt32(result, 16) < NumericUpDownBehavior.GetMinVal(tb)) || (Convert.ToUInt32(result, 16) > NumericUpDownBehavior.GetMaxVal(tb)))
                                    return false;
                                return true;
                            }
                            catch (Exception) { return false; }
                        default:
                            return false;

                    }
                }


            }

        }

        /// <summary>
        /// Handlers are attached only while IsEnable is true. Removing them first keeps
        /// repeated changes from subscribing the same handler twice, and elements other than
        /// TextBox are ignored.
        /// </summary>
        private static void OnIsEnableStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;
            tb.PreviewTextInput -= tbb_PreviewTextInput;
            tb.PreviewKeyDown -= tbb_KeyDown;
            DataObject.RemovePastingHandler(tb, OnClipboardPaste);
            DataObject.RemoveCopyingHandler(tb, OnClipboardCopy);
            if (!(bool)e.NewValue)
                return;

            tb.PreviewKeyDown += tbb_KeyDown;
            tb.PreviewTextInput += tbb_PreviewTextInput;
            DataObject.AddPastingHandler(tb, OnClipboardPaste);
            DataObject.AddCopyingHandler(tb, OnClipboardCopy);
            return;
        }

    }
}
