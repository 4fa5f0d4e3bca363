using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// The drop-down list of a <see cref="Searcher"/>. It never takes the keyboard focus: the
    /// searcher's input keeps it, and SelectedIndex marks the pre-selected item that Enter chooses.
    /// </summary>
    public class SearcherSelector : ListBox
    {
        public static readonly DependencyProperty IsSearchingProperty =
            DependencyProperty.Register(nameof(IsSearching), typeof(bool), typeof(SearcherSelector), new PropertyMetadata(false));

        public static readonly DependencyProperty ShowSelectorWhenEmptyProperty =
            DependencyProperty.Register(nameof(ShowSelectorWhenEmpty), typeof(bool), typeof(SearcherSelector), new PropertyMetadata(true));

        private readonly Searcher _searcher;
        private readonly Func<SearcherSelectorItem> _createItem;

        static SearcherSelector()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SearcherSelector), new FrameworkPropertyMetadata(typeof(SearcherSelector)));
        }

        /// <param name="createItem">Creates the item containers; plain <see cref="SearcherSelectorItem"/>s when null.</param>
        public SearcherSelector(Searcher searcher, Func<SearcherSelectorItem> createItem = null)
        {
            _searcher = searcher;
            // Default containers are tied to this searcher and selector.
            _createItem = createItem ?? (() => new SearcherSelectorItem(searcher, this));
            // Not focusable, so the searcher's input keeps the keyboard focus while the list is
            // used.
            Focusable = false;
        }

        public bool IsSearching
        {
            get { return (bool)GetValue(IsSearchingProperty); }
            set { SetValue(IsSearchingProperty, value); }
        }

        public bool ShowSelectorWhenEmpty
        {
            get { return (bool)GetValue(ShowSelectorWhenEmptyProperty); }
            set { SetValue(ShowSelectorWhenEmptyProperty, value); }
        }

        public void PreSelect(int index)
        {
            if (Items.Count == 0) return;
            // Clamped into range: -1 gives the first item and Count gives the last, so stepping
            // past either end stays put. An empty list changes nothing.
            SelectedIndex = Math.Max(0, Math.Min(index, Items.Count - 1));
            ScrollIntoView(SelectedItem);
        }

        public void PreSelectNext()
        {
            // With nothing pre-selected (-1), this picks the first item.
            PreSelect(SelectedIndex + 1);
        }

        public void PreSelectLast()
        {
            // With nothing pre-selected, -2 is clamped to the first item.
            PreSelect(SelectedIndex - 1);
        }

        /// <summary>
        /// Marks every shown item that the searcher has already selected.
        /// </summary>
        internal void RefreshCheckedStates()
        {
            foreach (var item in Items)
            {
                // Only items that have a container are updated. The others get their state in
                // PrepareContainerForItemOverride when their container is made.
                if (ItemContainerGenerator.ContainerFromItem(item) is SearcherSelectorItem container)
                {
                    container.IsChecked = IsSelectedInSearcher(item);
                }
            }
        }

        /// <summary>
        /// Searches return new instances, so the provider's AreEqual decides as well as identity.
        /// </summary>
        internal bool IsSelectedInSearcher(object item)
        {
            var provider = _searcher.SourceProvider;
            return _searcher.SelectedItems.Cast<object>()
                .Any(selected => Equals(selected, item) || (provider != null && provider.AreEqual(selected, item)));
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return _createItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element is SearcherSelectorItem container)
            {
                container.IsChecked = IsSelectedInSearcher(item);
                // The text is only shown when no template and no display member path is given.
                container.DisplayText = ItemTemplate == null && ItemTemplateSelector == null && string.IsNullOrEmpty(DisplayMemberPath)
                    ? SearchItemText.GetItemText(item, _searcher.SourceProvider?.Formatter, null)
                    : null;
            }
        }
    }
}
