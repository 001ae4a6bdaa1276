/*
 * Code-behind for the About panel: it shows the executing assembly's version, closes itself by
 * setting IsAbout to false on the MainViewModel in its DataContext, and opens hyperlinks by
 * passing their address to Process.Start.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace Vp790Calc.UserControls
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : UserControl
    {
        public About()
        {
            InitializeComponent();
            // version
            VersionText.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as MainViewModel).IsAbout = false;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            (DataContext as MainViewModel).IsAbout = false;
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's absolute URI goes to Process.Start, and Handled marks the navigation
            // event as processed.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }


        void HandleRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Same as Hyperlink_RequestNavigate, but the address comes from the sender Hyperlink's
            // NavigateUri instead of the event args.
            string navigateUri = (sender as Hyperlink).NavigateUri.ToString();
            Process.Start(new ProcessStartInfo(navigateUri));
            e.Handled = true;
        }

    }
}
