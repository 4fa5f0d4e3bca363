/*
 * Drives a multi-selection box built on Searcher. A click or Enter on a found item toggles it in
 * SelectedItems. Each selection change splits the selections again: the first MaxDisplayedCount go
 * into DisplayedSelections, and the count and visibility of the rest feed the counter. Without an
 * ItemsSource, the box's own Items hold the selections, so selecting adds to Items and unselecting
 * removes from them; with one, only SelectedItems changes. A counter container set through
 * SetCounterIndicator is told which selections were removed and added.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Multi-selection search box. A click on a found item selects or unselects it and keeps the
    /// drop-down open; the first MaxDisplayedCount selections are shown in the box and the rest
    /// are folded behind a "+N" counter.
    /// </summary>
    public class ZalrirenMultiSearchBox : Searcher, IMultiSelectionSource
    {
        public static readonly DependencyProperty FoldedCountProperty =
            DependencyProperty.Register(nameof(FoldedCount), typeof(int), typeof(ZalrirenMultiSearchBox), new PropertyMetadata(0));

        public static readonly DependencyProperty IsCounterVisibleProperty =
            DependencyProperty.Register(nameof(IsCounterVisible), typeof(bool), typeof(ZalrirenMultiSearchBox), new PropertyMetadata(false));

        /// <summary>
        /// With five selections, two show in the box and three are folded behind the counter.
        /// </summary>
        private const int MaxDisplayedCount = 2;

        private SearcherSelector _selector;
        private MultiSelectionCountIndicatorContainer _counter;

        static ZalrirenMultiSearchBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenMultiSearchBox), new FrameworkPropertyMetadata(typeof(ZalrirenMultiSearchBox)));
            // Multiple mode lets SelectedItems hold every pick.
            SelectionModeProperty.OverrideMetadata(typeof(ZalrirenMultiSearchBox), new FrameworkPropertyMetadata(SelectionMode.Multiple));
        }

        public int FoldedCount
        {
            get { return (int)GetValue(FoldedCountProperty); }
            private set { SetValue(FoldedCountProperty, value); }
        }

        public bool IsCounterVisible
        {
            get { return (bool)GetValue(IsCounterVisibleProperty); }
            private set { SetValue(IsCounterVisibleProperty, value); }
        }

        /// <summary>
        /// The selections shown in the box, bound by the template.
        /// </summary>
        public ObservableCollection<object> DisplayedSelections { get; } = new ObservableCollection<object>();

        protected override SearcherSelector GetSelectorOverride()
        {
            // Built once and reused. The factory lambda reads _selector only when it is called,
            // after the assignment, so each item gets the finished selector.
            return _selector ?? (_selector = new SearcherSelector(this, () => new ZalrirenMultiSearchBoxSelectorItem(this, _selector)));
        }

        protected override void OnInputKeyboardGotFocus()
        {
            if (SearchOnFocus)
            {
                IsDropDownOpen = true;
            }
        }

        protected override void OnInputKeyboardLostFocus()
        {
            // Leaving the box closes the list and drops the search text; the selections stay.
            IsDropDownOpen = false;
            UpdateInputTextInternal(string.Empty);
        }

        protected override void OnDropDownOpened()
        {
            if (Input == null) return;
            if (SourceProvider == null)
            {
                DoSearchWithoutSourceProvider();
            }
            else
            {
                DoSearch();
            }
        }

        protected override void DoSearchWithoutSourceProvider()
        {
            // Matches the input text against each item's text taken through DisplayMemberPath.
            UpdateSelectorSourceByLocal(SearchContext.FilterLocal(Items, Input?.Text,
                item => SearchItemText.GetItemText(item, null, DisplayMemberPath)));
        }

        protected internal override void OnItemLeftButtonClicked(object content)
        {
            // Matches by Equals or by the provider's AreEqual, so a new search result equal to a
            // selection unselects it rather than adding a duplicate.
            var selected = SelectedItems.Cast<object>().FirstOrDefault(item => IsSame(item, content));
            if (selected != null)
            {
                UnselectItem(selected);
            }
            else
            {
                // Items found by the provider join the box's items so that they can be selected.
                if (ItemsSource == null && !Items.Contains(content))
                {
                    Items.Add(content);
                }
                SelectedItems.Add(content);
            }
            // The list stays open after a click, so its check marks are refreshed here.
            _selector?.RefreshCheckedStates();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Enter toggles the highlighted item as a click would and is marked handled; any other
            // key goes to the base handling.
            if (e.Key == Key.Enter && IsDropDownOpen && _selector?.SelectedItem != null)
            {
                OnItemLeftButtonClicked(_selector.SelectedItem);
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void ClearExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Without an ItemsSource, removing items from Items also drops them from the
            // selection; with one, only the selection is cleared.
            if (ItemsSource == null)
            {
                Items.Clear();
            }
            else
            {
                SelectedItems.Clear();
            }
            UpdateInputTextInternal(string.Empty);
            _selector?.RefreshCheckedStates();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // The shown and folded split is rebuilt first, so the DisplayedSelections check below
            // sees it; only added items not shown in the box go to the counter.
            InvalidFoldedSelection();
            foreach (var item in e.RemovedItems)
            {
                _counter?.RemoveSelectedItem(item);
            }
            _counter?.RequestUpdatingFoldedSelectionItems();
            foreach (var item in e.AddedItems)
            {
                if (!DisplayedSelections.Contains(item))
                {
                    _counter?.AddSelectedItem(item);
                }
            }
        }

        /// <summary>
        /// The watermark shows only when the input is empty and nothing is selected.
        /// </summary>
        protected override void UpdateWatermarkVisibility()
        {
            WatermarkVisibility = string.IsNullOrEmpty(Input?.Text) && SelectedItems.Count == 0
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        private bool IsSame(object item, object other)
        {
            // The provider check lets distinct instances of the same entry match. Through it,
            // objects of a type other than the provider's never match.
            return Equals(item, other) || (SourceProvider != null && SourceProvider.AreEqual(item, other));
        }

        public void UnselectItem(object item)
        {
            if (ItemsSource == null)
            {
                // Mirrors the selection step: without an ItemsSource the item leaves Items, and so
                // the selection too.
                Items.Remove(item);
            }
            else
            {
                SelectedItems.Remove(item);
            }
            _selector?.RefreshCheckedStates();
        }

        public ISearchItemFormatter GetFormatter()
        {
            return SourceProvider?.Formatter;
        }

        public void SetCounterCount(int count)
        {
            FoldedCount = count;
        }

        public void SetCounterVisible(bool counterVisible)
        {
            IsCounterVisible = counterVisible;
        }

        /// <summary>
        /// Splits the selections again into the shown and the folded ones.
        /// </summary>
        public void InvalidFoldedSelection()
        {
            // Selections A, B, C and D give A and B shown, 2 folded and a visible counter; a
            // single selection gives 0 folded and a hidden counter.
            var shown = SelectedItems.Cast<object>().Take(MaxDisplayedCount).ToList();
            DisplayedSelections.Clear();
            foreach (var item in shown)
            {
                DisplayedSelections.Add(item);
            }
            var folded = SelectedItems.Count - shown.Count;
            SetCounterCount(folded);
            SetCounterVisible(folded > 0);
            // The watermark depends on the selection count, so it is refreshed with each split.
            UpdateWatermarkVisibility();
        }

        public int GetDisplayedCount()
        {
            return DisplayedSelections.Count;
        }

        public IEnumerable<object> GetFoldedItems()
        {
            // Skipping the shown count gives the selections after those in DisplayedSelections, as
            // long as the split is current.
            return SelectedItems.Cast<object>().Skip(DisplayedSelections.Count).ToList();
        }

        public void SetCounterIndicator(MultiSelectionCountIndicatorContainer multiSelectionCountIndicatorContainer)
        {
            _counter = multiSelectionCountIndicatorContainer;
        }

        public Searcher GetSearcher()
        {
            return this;
        }
    }
}
