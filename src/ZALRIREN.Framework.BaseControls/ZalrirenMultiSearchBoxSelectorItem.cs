/*
 * A WPF selector item that uses its own default style and passes its content to its searcher when
 * left-clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    public class ZalrirenMultiSearchBoxSelectorItem : SearcherSelectorItem
    {
        static ZalrirenMultiSearchBoxSelectorItem()
        {
            // Makes WPF look up a theme style keyed by this type rather than the base item's
            // style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenMultiSearchBoxSelectorItem), new FrameworkPropertyMetadata(typeof(ZalrirenMultiSearchBoxSelectorItem)));
        }

        public ZalrirenMultiSearchBoxSelectorItem(Searcher searcher, SearcherSelector selector) : base(searcher, selector)
        {
        }


        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Marking the event handled stops it bubbling to ancestor elements.
            e.Handled = true;
            this.Searcher.OnItemLeftButtonClicked(this.Content);
        }
    }
}
