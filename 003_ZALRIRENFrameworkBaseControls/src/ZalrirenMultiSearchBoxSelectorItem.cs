using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    public class ZalrirenMultiSearchBoxSelectorItem : SearcherSelectorItem
    {
        static ZalrirenMultiSearchBoxSelectorItem()
        {
            // Keys the default style to this type, so the theme's style for this item applies
            // instead of the base class's.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenMultiSearchBoxSelectorItem), new FrameworkPropertyMetadata(typeof(ZalrirenMultiSearchBoxSelectorItem)));
        }

        public ZalrirenMultiSearchBoxSelectorItem(Searcher searcher, SearcherSelector selector) : base(searcher, selector)
        {
        }


        internal void OnMouseLeftButtonDown()
        {
            // The item's content itself is handed over as the chosen value.
            this.Searcher.OnItemLeftButtonClicked(this.Content);
        }
    }
}
