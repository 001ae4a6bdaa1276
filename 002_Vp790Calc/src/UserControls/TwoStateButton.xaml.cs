/*
 * Two-segment toggle whose IsRightState picks which side is filled with the TwoStateChecked brush,
 * and clicking a side sets IsRightState. Both state changes and the control's own IsEnabled
 * property end in OnIsRightStateChanged, which repaints the borders, text colours and cursors.
 * Disabling instead paints both sides with the TwoStateUnchecked resource. Painting is skipped
 * while IsEnabled is false, so enabling the control is what applies the current state. TextLeft
 * and TextRight are write-only and copy straight into the text blocks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Vp790Calc.UserControls
{
    /// <summary>
    /// Interaction logic for TwoStateButton.xaml
    /// </summary>
    public partial class TwoStateButton : UserControl
    {
        #region Public Property

        public string TextLeft
        {
            set
            {
                txtLeft.Text = value;
            }
        }

        public string TextRight
        {
            set
            {
                txtRight.Text = value;
            }
        }

        #region IsEnabled

        /// <summary>
        /// This is a separate IsEnabled registered on this control, distinct from the inherited
        /// UIElement.IsEnabled. Setting it does not stop mouse input, so the click handlers check
        /// it themselves.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register("IsEnabled", typeof(bool), typeof(TwoStateButton), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, OnIsEnabledChanged));

        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        private static void OnIsEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((TwoStateButton)obj).OnIsEnabledChanged(new RoutedPropertyChangedEventArgs<bool>((bool)args.OldValue, (bool)args.NewValue));
        }

        protected virtual void OnIsEnabledChanged(RoutedPropertyChangedEventArgs<bool> args)
        {
            // Enabling forces a repaint of the current state. The IsRightState change callback
            // fires only when its value actually changes, so synthetic old/new pairs are built
            // here, and only NewValue is read.
            if (args.NewValue == true)
            {
                // Check, which is the new selected 
                if (IsRightState)
                {
                    OnIsRightStateChanged(new RoutedPropertyChangedEventArgs<bool>(false, true));
                }
                else
                {
                    OnIsRightStateChanged(new RoutedPropertyChangedEventArgs<bool>(true, false));
                }
            }
            else
            {
                // Set unchecked colors if not enabled
                BorderLeft.Background = Resources["TwoStateUnchecked"] as Brush;
                BorderRight.Background = Resources["TwoStateUnchecked"] as Brush;
                // The left border drops its right edge so the two borders meet in a single 1-pixel
                // line.
                BorderRight.BorderThickness = new System.Windows.Thickness(1, 1, 1, 1);
                BorderLeft.BorderThickness = new System.Windows.Thickness(1, 1, 0, 1);
                BorderLeft.BorderBrush = Brushes.Black;
                BorderRight.BorderBrush = Brushes.Black;
                BorderRight.Effect = null;
                BorderLeft.Effect = null;
                // Both sides get an arrow cursor because neither is clickable while disabled.
                BorderRight.Cursor = Cursors.Arrow;
                BorderLeft.Cursor = Cursors.Arrow;
                txtLeft.Foreground = Brushes.Black;
                txtRight.Foreground = Brushes.Black;
            }
        }

        #endregion

        #region TwoStateChecked

        public Brush TwoStateChecked
        {
            get { return (Brush)GetValue(TwoStateCheckedProperty); }
            set { SetValue(TwoStateCheckedProperty, value); }
        }

        /// <summary>
        /// The metadata default is one brush instance used by every control that does not set its
        /// own. It fills and outlines the selected side.
        /// </summary>
        public static readonly DependencyProperty TwoStateCheckedProperty = DependencyProperty.Register("TwoStateChecked", typeof(Brush), typeof(TwoStateButton), new UIPropertyMetadata(new SolidColorBrush(Color.FromRgb(150, 157, 20))));

        #endregion

        #region IsRightState

        public static readonly System.Windows.DependencyProperty IsRightStateProperty = System.Windows.DependencyProperty.Register("IsRightState", typeof(bool), typeof(TwoStateButton), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, OnIsRightStateChanged));

        public bool IsRightState
        {
            get { return (bool)GetValue(IsRightStateProperty); }
            set { SetValue(IsRightStateProperty, value); }
        }

        private static void OnIsRightStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((TwoStateButton)obj).OnIsRightStateChanged(new RoutedPropertyChangedEventArgs<bool>((bool)args.OldValue, (bool)args.NewValue));
        }

        protected virtual void OnIsRightStateChanged(RoutedPropertyChangedEventArgs<bool> args)
        {
            // A disabled button keeps its disabled look; enabling it applies the state.
            if (!IsEnabled)
                return;
            // Right selected: the right side is filled and outlined with TwoStateChecked and gets
            // white text. The left side gets the Hand cursor because clicking it is the only
            // change available.
            if (args.NewValue == true)
            {

                BorderLeft.Background = Resources["TwoStateUnchecked"] as Brush;
                BorderRight.Background = TwoStateChecked;

                BorderLeft.BorderThickness = new Thickness(1, 1, 0, 1);
                BorderRight.BorderThickness = new Thickness(1, 1, 1, 1);

                BorderLeft.BorderBrush = Brushes.Black;
                BorderRight.BorderBrush = TwoStateChecked;

                BorderLeft.Cursor = Cursors.Hand;
                BorderRight.Cursor = Cursors.Arrow;
                txtLeft.Foreground = Brushes.Black;
                txtRight.Foreground = Brushes.White;
            }
            else
            {
                // Left selected mirrors the branch above. The selected side keeps all four edges
                // and the other drops the shared edge, so the divider always takes the selected
                // colour.
                BorderLeft.Background = TwoStateChecked;
                BorderRight.Background = Resources["TwoStateUnchecked"] as Brush;

                BorderRight.BorderThickness = new Thickness(0, 1, 1, 1);
                BorderLeft.BorderThickness = new Thickness(1, 1, 1, 1);

                BorderLeft.BorderBrush = TwoStateChecked;
                BorderRight.BorderBrush = Brushes.Black;

                BorderRight.Cursor = Cursors.Hand;
                BorderLeft.Cursor = Cursors.Arrow;
                txtLeft.Foreground = Brushes.White;
                txtRight.Foreground = Brushes.Black;
            }
        }

        #endregion

        #endregion

        #region Public Constructor

        public TwoStateButton()
        {
            InitializeComponent();
            // Order matters for the first paint. IsRightState is set while IsEnabled is still
            // false, so nothing is drawn; switching IsEnabled to true then paints the
            // right-selected look.
            IsRightState = true;
            IsEnabled = true;
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Clicking the side that is already selected sets the same value, which raises no change
        /// callback and repaints nothing.
        /// </summary>
        private void BorderLeft_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (IsEnabled == true)
            {
                IsRightState = false;
            }
        }

        private void BorderRight_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (IsEnabled == true)
            {
                IsRightState = true;
            }
        }

        #endregion
    }
}
