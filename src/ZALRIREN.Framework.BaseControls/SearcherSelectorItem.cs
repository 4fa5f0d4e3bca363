using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// An item of a <see cref="SearcherSelector"/>. It takes no focus; a click hands the item to
    /// the searcher.
    /// </summary>
    public class SearcherSelectorItem : ListBoxItem
    {
        public static readonly DependencyProperty DisplayTextProperty =
            DependencyProperty.Register(nameof(DisplayText), typeof(string), typeof(SearcherSelectorItem), new PropertyMetadata(null));

        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(SearcherSelectorItem), new PropertyMetadata(false));

        static SearcherSelectorItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SearcherSelectorItem), new FrameworkPropertyMetadata(typeof(SearcherSelectorItem)));
        }

        public SearcherSelectorItem(Searcher searcher, SearcherSelector selector)
        {
            Searcher = searcher;
            // Not focusable, so clicking an item leaves the focus in the searcher's input.
            Focusable = false;
        }

        public Searcher Searcher { get; }

        /// <summary>
        /// The formatter's text of the item, or null when a template or display member path shows it.
        /// </summary>
        public string DisplayText
        {
            get { return (string)GetValue(DisplayTextProperty); }
            set { SetValue(DisplayTextProperty, value); }
        }

        /// <summary>
        /// Whether the searcher has already selected this item.
        /// </summary>
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Handled and the base is not called, so the ListBox neither selects nor focuses the
            // item; the searcher decides what a click does.
            e.Handled = true;
            Searcher.OnItemLeftButtonClicked(Content);
        }
    }
}
