/*
 * Attached MaxLength property for a ComboBox: each time it changes, its value is copied onto the
 * TextBox named PART_EditableTextBox inside the combo's visual tree, found through FindChild. The
 * copy runs at once and again on every Loaded event, so a combo whose template part is not yet in
 * the tree still gets the limit once it loads.
 */
using System.Windows.Controls;
using System.Windows;

namespace Vp790Calc.Behaviors
{
    class ComboBoxEditableBehavior
    {

        public static readonly DependencyProperty MaxLengthProperty =
            DependencyProperty.RegisterAttached("MaxLength", typeof(int), typeof(ComboBoxEditableBehavior),
                new UIPropertyMetadata(OnMaxLenghtChanged));


        public static int GetMaxLength(DependencyObject obj)
        {
            return (int)obj.GetValue(MaxLengthProperty);
        }

        public static void SetMaxLength(DependencyObject obj, int value)
        {
            obj.SetValue(MaxLengthProperty, value);
        }

        private static void OnMaxLenghtChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var combo = obj as ComboBox;
            if (combo == null) return;

            // Detaching before attaching keeps a single Loaded handler even when MaxLength changes
            // many times.
            combo.Loaded -= Combo_Loaded;
            combo.Loaded += Combo_Loaded;
            Combo_Loaded(combo, null);
        }

        private static void Combo_Loaded(object sender, RoutedEventArgs e)
        {
            var dpObj = ((ComboBox)sender).FindChild("PART_EditableTextBox",typeof(TextBox) );
            if (dpObj == null) return;
            dpObj.SetValue(TextBox.MaxLengthProperty, GetMaxLength((ComboBox)sender));
        }
    }
}
