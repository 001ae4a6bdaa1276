/*
 * Keeps four text boxes and one IPAddress value in step. Each box's text is bound to a private
 * string property, and that property's change handler rebuilds IP from all four boxes. Setting IP
 * from outside splits the address back into the boxes. The static _isUpdateTextBox flag stops the
 * first path from feeding into the second, so text being typed is not reformatted while IP is
 * rebuilt. Becoming visible or hidden copies IP into the boxes again.
 */
using PriteTia.Common;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Net;

namespace PriteTia.UserControls
{
    /// <summary>
    /// IPAddressTextBox.xaml 的交互逻辑
    /// </summary>
    public partial class IPAddressTextBox : UserControl
    {

        #region first byte
        /// <summary>
        /// Because it is static, this flag is shared by every instance of the control. It is
        /// cleared only while UpdateIP assigns IP, so OnIPChanged skips writing back.
        /// </summary>
        static bool _isUpdateTextBox = true;


        /// <summary>
        /// Holds the first box's text. The XAML binding uses the PropertyChanged trigger, so it
        /// updates on every keystroke and its handler reruns UpdateIP.
        /// </summary>
        static readonly DependencyProperty FirstByteProperty =
           DependencyProperty.Register("FirstByte", typeof(string), typeof(IPAddressTextBox),
           new UIPropertyMetadata(string.Empty, OnFirstByteChanged));

        string FirstByte
        {
            get { return (string)GetValue(FirstByteProperty); }
            set { SetValue(FirstByteProperty, value); }
        }

        static void OnFirstByteChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            UpdateIP(obj);
        }

        #endregion

        #region SecondByte

        static readonly DependencyProperty SecondByteProperty =
          DependencyProperty.Register("SecondByte", typeof(string), typeof(IPAddressTextBox),
          new UIPropertyMetadata(string.Empty, OnSecondByteChanged));

        string SecondByte
        {
            get { return (string)GetValue(SecondByteProperty); }
            set { SetValue(SecondByteProperty, value); }
        }

        static void OnSecondByteChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            UpdateIP(obj);
        }

        #endregion

        #region ThirdByte

        static readonly DependencyProperty ThirdByteProperty =
                DependencyProperty.Register("ThirdByte", typeof(string), typeof(IPAddressTextBox),
                new UIPropertyMetadata(string.Empty, OnThirdByteChanged));

        string ThirdByte
        {
            get { return (string)GetValue(ThirdByteProperty); }
            set { SetValue(ThirdByteProperty, value); }
        }

        static void OnThirdByteChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            UpdateIP(obj);
        }

        #endregion

        #region FourthByte

        static readonly DependencyProperty FourthByteProperty =
               DependencyProperty.Register("FourthByte", typeof(string), typeof(IPAddressTextBox),
               new UIPropertyMetadata(string.Empty, OnFourthByteChanged));

        string FourthByte
        {
            get { return (string)GetValue(FourthByteProperty); }
            set { SetValue(FourthByteProperty, value); }
        }

        static void OnFourthByteChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            UpdateIP(obj);
        }

        #endregion

        /// <summary>
        /// This is the combined address and it is null by default. A null value never clears the
        /// boxes, because OnIPChanged ignores it.
        /// </summary>
        public static readonly DependencyProperty IPProperty =
           DependencyProperty.Register("IP", typeof(IPAddress), typeof(IPAddressTextBox),
           new UIPropertyMetadata(null, OnIPChanged));

        public IPAddress IP
        {
            get { return (IPAddress)GetValue(IPProperty); }
            set { SetValue(IPProperty, value); }
        }

        static void OnIPChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((IPAddressTextBox)obj).OnIPChanged(new RoutedPropertyChangedEventArgs<IPAddress>((IPAddress)args.OldValue, (IPAddress)args.NewValue));
        }

        protected virtual void OnIPChanged(RoutedPropertyChangedEventArgs<IPAddress> args)
        {
            // Skips null values and skips changes raised by UpdateIP itself. Otherwise, typing 010
            // would be parsed to 10 and written back into the box at once.
            if (args != null && args.NewValue != null && _isUpdateTextBox)
            {
                UpdateTextByIP(args.NewValue);
            }
        }


        /// <summary>
        /// Attached flag that is false unless set; the markup sets it on the fourth box only.
        /// </summary>
        public static readonly DependencyProperty IsLastByteProperty =
           DependencyProperty.RegisterAttached("IsLastByte", typeof(bool), typeof(IPAddressTextBox),
              new UIPropertyMetadata(false));

        public static bool GetIsLastByte(DependencyObject obj)
        {
            return ((bool)obj.GetValue(IsLastByteProperty));
        }

        public static void SetIsLastByte(DependencyObject obj, bool value)
        {
            obj.SetValue(IsLastByteProperty, value);
        }

        /// <summary>
        /// When false, leading zeros are stripped before parsing, so 010 reaches the parser as 10.
        /// When true, the text is passed as typed.
        /// </summary>
        public static readonly DependencyProperty IsLeadingZeroOctalProperty =
           DependencyProperty.Register("IsLeadingZeroOctal", typeof(bool), typeof(IPAddressTextBox),
           new UIPropertyMetadata(false));

        public bool IsLeadingZeroOctal
        {
            get { return (bool)GetValue(IsLeadingZeroOctalProperty); }
            set { SetValue(IsLeadingZeroOctalProperty, value); }
        }

        public IPAddressTextBox()
        {
            InitializeComponent();
        }

        static void UpdateIP(DependencyObject obj)
        {
            // Each box is normalised first, and empty boxes count as 0. For example, typing only
            // 192 in the first box yields 192.0.0.0.
            var firstByte = ConvertStringEmptyToZero(((IPAddressTextBox)obj).FirstByte, ((IPAddressTextBox)obj).IsLeadingZeroOctal);
            var secondByte = ConvertStringEmptyToZero(((IPAddressTextBox)obj).SecondByte, ((IPAddressTextBox)obj).IsLeadingZeroOctal);
            var thirdByte = ConvertStringEmptyToZero(((IPAddressTextBox)obj).ThirdByte, ((IPAddressTextBox)obj).IsLeadingZeroOctal);
            var fourthByte = ConvertStringEmptyToZero(((IPAddressTextBox)obj).FourthByte, ((IPAddressTextBox)obj).IsLeadingZeroOctal);

            _isUpdateTextBox = false;
            // Text the parser rejects, such as 300 in one box, is swallowed here, and IP keeps its
            // previous value.
            try
            {
                ((IPAddressTextBox)obj).IP = IPAddress.Parse(firstByte + "." +
                    secondByte + "." +
                    thirdByte + "." +
                    fourthByte);
            }
            catch { }
            // This line is reached whether or not parsing failed, since the catch swallows every
            // exception.
            _isUpdateTextBox = true;
        }

        static string ConvertStringEmptyToZero(string src, bool isLeadingZeroOctal)
        {
            string result = src;
            if (!isLeadingZeroOctal)
            {
                if (!string.IsNullOrEmpty(src))
                    result = new string(src.SkipWhile(x => x == '0').ToArray());
            }
            result = string.IsNullOrEmpty(result) ? "0" : result;
            return result;
        }

        void UpdateTextByIP(IPAddress ipVal)
        {
            if (ipVal != null)
            {
                // Only a string that splits into exactly four dot-separated parts is copied; any
                // other string leaves the boxes untouched.
                string[] valBytes = ipVal.ToString().Split('.');
                if (valBytes.Count() == 4)
                {
                    // Each box is written only when its text differs. Every write reruns UpdateIP
                    // through that box's change handler, which rebuilds IP from the partly updated
                    // boxes without writing back.
                    if (this.FirstByte != valBytes[0])
                    {
                        this.FirstByte = valBytes[0];
                    }

                    if (this.SecondByte != valBytes[1])
                    {
                        this.SecondByte = valBytes[1];
                    }

                    if (this.ThirdByte != valBytes[2])
                    {
                        this.ThirdByte = valBytes[2];
                    }

                    if (this.FourthByte != valBytes[3])
                    {
                        this.FourthByte = valBytes[3];
                    }
                }
            }
        }

        /// <summary>
        /// Copies IP into the boxes whenever visibility changes, in either direction.
        /// </summary>
        private void ucIPAddressTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateTextByIP(this.IP);
        }
    }
}
