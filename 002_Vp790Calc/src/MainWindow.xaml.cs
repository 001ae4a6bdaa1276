/*
 * Main window that builds its MainViewModel, shows a splash screen, and resets per-function input
 * controls when their bound data changes.
 */
using System.Windows;
using System.Windows.Controls;
using Vp790Calc.UserControls;

namespace Vp790Calc
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        public MainWindow()
        {
            SplashWindow sw =  new SplashWindow();
            InitializeComponent();
            this.DataContext = new MainViewModel();
            // ShowDialog blocks, so the constructor returns only after the splash is closed, with
            // the view model already created.
            sw.ShowDialog();
        }



        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ContentControlValue_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            NumericHexUpDown FindedControl = (sender as FrameworkElement).FindName("UpDownUC") as NumericHexUpDown;
            if (FindedControl != null)
            {
                // New bound data resets the up-down to its minimum when that is positive,
                // otherwise to 0, e.g. MinVal -50 gives 0 and MinVal 5 gives 5.
                if (FindedControl.MinVal > 0)
                    FindedControl.Value = FindedControl.MinVal;
                else
                    FindedControl.Value = 0;
            }
        }

        private void Grid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ComboBox FindedControl = (sender as FrameworkElement).FindName("DiscreteRangeCombo") as ComboBox;
            if (FindedControl != null)
            {
                // Selects the last item; an empty list gives index -1, which clears the selection.
                FindedControl.SelectedIndex = FindedControl.Items.Count - 1;
            }
        }
    }
}
