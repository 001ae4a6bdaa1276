/*
 * Code-behind for a numeric up/down control whose Value is kept between MinVal and MaxVal. Value's
 * coercion clamps it, and a change to MinVal or MaxVal re-runs that coercion so the stored Value
 * follows the new bounds. The two repeat buttons step Value by one, and only while it is inside
 * the bounds.
 */
using System.Windows.Controls;

namespace Vp790Calc.UserControls
{
    /// <summary>
    /// Interaction logic for NumericHexUpDown.xaml
    /// </summary>
    public partial class NumericHexUpDown : UserControl
    {
        public long Value
        {
            get { return (long)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

		/// <summary>
		/// Defaults to 0 and uses CoerceValue, so every value set is clamped before it is stored.
		/// </summary>
		public static readonly System.Windows.DependencyProperty ValueProperty =
            System.Windows.DependencyProperty.Register("Value", typeof(long), typeof(NumericHexUpDown),
			new System.Windows.FrameworkPropertyMetadata(0L, OnValueChanged, CoerceValue)
		);
		
		
		/// <summary>
		/// Re-coerces MinVal after each Value change; because CoerceMinVal returns its input
		/// unchanged, MinVal itself stays as set.
		/// </summary>
		private static void OnValueChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			((NumericHexUpDown)d).CoerceValue(MinValProperty);
		}

		/// <summary>
		/// Clamps to the range MinVal to MaxVal, checking the minimum first. With MinVal 5 and
		/// MaxVal 10, 12 becomes 10, 3 becomes 5 and 7 stays. A value below the minimum also writes
		/// the minimum back through SetCurrentValue, which leaves any binding in place. With both
		/// bounds at their default of 0, every value coerces to 0.
		/// </summary>
		private static object CoerceValue(System.Windows.DependencyObject d, object value)
		{
			
			var min = ((NumericHexUpDown)d).MinVal;
			var max = ((NumericHexUpDown)d).MaxVal;
			var val = (long)value;
			
			if (val < min) {
				d.SetCurrentValue(ValueProperty, min);
				return min;
			}
			
			if (val > max) return max;
			return value;
		}
				
		
		
		
		
        public long MaxVal
        {
            get { return (long)GetValue(MaxValProperty); }
            set { SetValue(MaxValProperty, value); }
        }

        /// <summary>
        /// Defaults to 0, so MaxVal must be raised before Value can go above 0.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MaxValProperty
            = System.Windows.DependencyProperty.Register("MaxVal", typeof(long), typeof(NumericHexUpDown),
			new System.Windows.UIPropertyMetadata(0L, OnMaxValChanged));

		/// <summary>
		/// A new maximum re-clamps the current Value.
		/// </summary>
		private static void OnMaxValChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			((NumericHexUpDown)d).CoerceValue(ValueProperty);
		}

        public long MinVal
        {
            get { return (long)GetValue(MinValProperty);}
            set { SetValue(MinValProperty, value); }
        }

		public static readonly System.Windows.DependencyProperty MinValProperty =
            System.Windows.DependencyProperty.Register("MinVal", typeof(long), typeof(NumericHexUpDown),
			new System.Windows.FrameworkPropertyMetadata(0L, OnMinValChanged, CoerceMinVal)
		);
		
      
		
		/// <summary>
		/// A new minimum also re-clamps the current Value.
		/// </summary>
		private static void OnMinValChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			((NumericHexUpDown)d).CoerceValue(ValueProperty);
		}

		private static object CoerceMinVal(System.Windows.DependencyObject d, object value)
		{
			return value;
		}

	    public bool IsNumeric
        { 
            get { return (bool)GetValue(IsNumericProperty); }
            set { SetValue(IsNumericProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty IsNumericProperty
            = System.Windows.DependencyProperty.Register("IsNumeric", typeof(bool), 
                typeof(NumericHexUpDown), new System.Windows.UIPropertyMetadata(true, IsNumericChanged));

        private static void IsNumericChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        public bool IsSigned
        {
            get { return (bool)GetValue(IsSignedProperty); }
            set { SetValue(IsSignedProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty IsSignedProperty
            = System.Windows.DependencyProperty.Register("IsSigned", typeof(bool), 
                typeof(NumericHexUpDown), new System.Windows.UIPropertyMetadata(false, null));
				
		
		public int NumberOfByteInHex
        { 
            get { return (int)GetValue(NumberOfByteInHexProperty); }
            set { SetValue(NumberOfByteInHexProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty NumberOfByteInHexProperty
            = System.Windows.DependencyProperty.Register("NumberOfByteInHex", typeof(int), 
                typeof(NumericHexUpDown), new System.Windows.UIPropertyMetadata(0, NumberOfByteInHexChanged));

        private static void NumberOfByteInHexChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        public NumericHexUpDown()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// on click of the increment button
        /// </summary>
        private void RepeatButtonUP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Checked before stepping, so the button stops at MaxVal instead of producing a value
            // for coercion to pull back.
            if (this.Value < this.MaxVal)
            {
                this.Value += 1;
            }
        }
        /// <summary>
        /// on click of the decrement button
        /// </summary>
        private void RepeatButtonDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Checked before stepping, so the button stops at MinVal.
            if (this.Value > this.MinVal)
            {
                this.Value -= 1;
            }
        }
    }

}
