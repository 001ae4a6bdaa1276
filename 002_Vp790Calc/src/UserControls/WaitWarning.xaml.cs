/*
 * Confirmation panel bound to a MainViewModel. Yes hides the warning, raises the wait screen and
 * starts sending data, while No, Cancel and the close button only hide the warning.
 */
using System.Windows;
using System.Windows.Controls;

namespace Vp790Calc.UserControls
{
    /// <summary>
    /// Interaction logic for WaitWarning.xaml
    /// </summary>
    public partial class WaitWarning : UserControl
    {
        public WaitWarning()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The wait-screen flag is set before SendDatafunc is called, so it is already on when
        /// sending begins; a DataContext that is not a MainViewModel makes the casts throw.
        /// </summary>
        private void Button_Click_Yes(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)this.DataContext).IsWarningDialogShow = false;
            ((MainViewModel)this.DataContext).IsWaitScreenShow = true;

            ((MainViewModel)this.DataContext).SendDatafunc();
        }
        private void Button_Click_No(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)this.DataContext).IsWarningDialogShow = false;
        }

        private void Button_Click_Cancel(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)this.DataContext).IsWarningDialogShow = false;
        }

        private void Button_Click_X(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)this.DataContext).IsWarningDialogShow = false;
        }
    }
}
