/*
 * Code-behind for a filter dropdown control that exposes its items, selected item and resulting
 * filter text as dependency properties. Only the selected item drives logic: each change to
 * FilterSelectedItem rewrites FilterString from the item's text. An item whose text matches
 * FilterTakeAllItem clears FilterString, so consumers can treat an empty string as no filter.
 * FilterString defaults to an empty string and the other properties default to null.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace PriteTia.UserControls
{
    /// <summary>
    /// Interaction logic for HeaderFilterFunnel.xaml
    /// </summary>
    public partial class HeaderFilterFunnel : UserControl
    {
        /// <summary>
        /// A DependencyProperty representing the 'currently selected' filter item.
        /// </summary>
        public static readonly DependencyProperty FilterStringProperty = DependencyProperty.Register("FilterString", typeof(string), typeof(HeaderFilterFunnel), new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// A DependencyProperty representing the dropdown items.
        /// </summary>
        public static readonly DependencyProperty FilterItemsSourceProperty = DependencyProperty.Register("FilterItemsSource", typeof(IEnumerable), typeof(HeaderFilterFunnel), new UIPropertyMetadata(null));
        /// <summary>
        /// A DependencyProperty representing the currently selected item.
        /// </summary>
        public static readonly DependencyProperty FilterSelectedItemProperty = DependencyProperty.Register("FilterSelectedItem", typeof(object), typeof(HeaderFilterFunnel), new UIPropertyMetadata(null, OnFilterSelectedItemChanged));
        /// <summary>
        /// A DependencyProperty representing the filter value representing the filter value that means the same as removing the filter, ie. 'All'.
        /// </summary>
        public static readonly DependencyProperty FilterTakeAllItemProperty = DependencyProperty.Register("FilterTakeAllItem", typeof(object), typeof(HeaderFilterFunnel), new UIPropertyMetadata(null));

        /// <summary>
        /// Instantiates a new instance of the control.
        /// </summary>
        public HeaderFilterFunnel()
        {
            // Loads the XAML markup that defines the control's visual content.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the 'currently selected' filter item.
        /// </summary>
        public string FilterString
        {
            get { return (string)GetValue(FilterStringProperty); }
            set { SetValue(FilterStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets the dropdown items.
        /// </summary>
        public IEnumerable FilterItemsSource
        {
            get { return (IEnumerable)GetValue(FilterItemsSourceProperty); }
            set { SetValue(FilterItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the currently selected item.
        /// </summary>
        public object FilterSelectedItem
        {
            get { return GetValue(FilterSelectedItemProperty); }
            set { SetValue(FilterSelectedItemProperty, value); }
        }

        /// <summary>
        /// Compares by ToString text rather than identity, so a different object whose text equals
        /// the take-all item still clears the filter. Example: with FilterTakeAllItem "All",
        /// selecting "All" gives "", selecting "Open" gives "Open", and selecting null gives "".
        /// With no take-all item set, every non-null selection passes through. Changing
        /// FilterTakeAllItem later does not recompute FilterString until the selection changes
        /// again.
        /// </summary>
        private static void OnFilterSelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((HeaderFilterFunnel)sender).FilterString =
                (e.NewValue != null) && ((((HeaderFilterFunnel)sender).FilterTakeAllItem == null) || (e.NewValue.ToString() != ((HeaderFilterFunnel)sender).FilterTakeAllItem.ToString()))
                ? e.NewValue.ToString()
                : string.Empty;
        }

        /// <summary>
        /// Gets or sets the filter value representing the filter value that means the same as removing the filter, ie. 'All'.
        /// </summary>
        public object FilterTakeAllItem
        {
            get { return GetValue(FilterTakeAllItemProperty); }
            set { SetValue(FilterTakeAllItemProperty, value); }
        }
    }
}
