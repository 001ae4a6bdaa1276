/*
 * Code-behind for a wait overlay that only loads its markup and exposes a message string and an
 * image as dependency properties that bindings can target.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Vp790Calc.UserControls
{
    /// <summary>
    /// Interaction logic for WaitScreen.xaml
    /// </summary>
    public partial class WaitScreen : UserControl
    {
        #region Waiting message

        /// <summary>
        /// Defaults to an empty string, so reading it before any set never yields null.
        /// </summary>
        public static readonly DependencyProperty WaitingMessageProperty = DependencyProperty.Register("WaitingMessage", typeof(string), typeof(WaitScreen), new UIPropertyMetadata(string.Empty));

        public string WaitingMessage
        {
            get { return (string)GetValue(WaitingMessageProperty); }
            set { SetValue(WaitingMessageProperty, value); }
        }

        #endregion

        /// <summary>
        /// Holds an ImageSource object and is null by default.
        /// </summary>
        public static readonly DependencyProperty ImageURLSourceProperty = DependencyProperty.Register("ImageURLSource", typeof(ImageSource), typeof(WaitScreen), new UIPropertyMetadata(null));

        public ImageSource ImageURLSource
        {
            get { return (ImageSource)GetValue(ImageURLSourceProperty); }
            set { SetValue(ImageURLSourceProperty, value); }
        }
        #region Public COnstructors

        public WaitScreen()
        {
            InitializeComponent();
        }

        #endregion
    }
}
