using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Single-selection search box. Typed text is searched through the SourceProvider, or among
    /// the box's own items when there is none; the chosen item's text stays in the input.
    /// </summary>
    public class ZalrirenSearchBox : Searcher
    {
        /// <summary>
        /// When true, choosing an item while the input has keyboard focus moves focus on as if Tab
        /// had been pressed.
        /// </summary>
        public static readonly DependencyProperty IsAutoMoveFocusToNextProperty =
            DependencyProperty.Register(nameof(IsAutoMoveFocusToNext), typeof(bool), typeof(ZalrirenSearchBox), new PropertyMetadata(false));

        /// <summary>
        /// Shows a button that opens the drop-down with every item.
        /// </summary>
        public static readonly DependencyProperty IsDropDownButtonEnabledProperty =
            DependencyProperty.Register(nameof(IsDropDownButtonEnabled), typeof(bool), typeof(ZalrirenSearchBox), new PropertyMetadata(false));

        /// <summary>
        /// This is the same property as Validation.ErrorTemplateProperty, exposed on this type.
        /// </summary>
        public static readonly DependencyProperty ErrorTemplateProperty = Validation.ErrorTemplateProperty;

        private SearcherSelector _selector;

        /// <summary>
        /// Field initializers run before the static constructor, so Searcher's callback is captured
        /// before the override replaces it. CoerceSelectedItem then chains to it.
        /// </summary>
        private static readonly CoerceValueCallback BaseCoerceSelectedItem = SelectedItemProperty.GetMetadata(typeof(Searcher)).CoerceValueCallback;

        static ZalrirenSearchBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenSearchBox), new FrameworkPropertyMetadata(typeof(ZalrirenSearchBox)));
            SelectedItemProperty.OverrideMetadata(typeof(ZalrirenSearchBox), new FrameworkPropertyMetadata { CoerceValueCallback = CoerceSelectedItem });
        }

        /// <summary>
        /// An item the box does not hold, such as a loaded order's bond set from outside, is added
        /// to its items before the Selector's check, so it stays selected and its text shows.
        /// </summary>
        private static object CoerceSelectedItem(DependencyObject d, object value)
        {
            var box = (ZalrirenSearchBox)d;
            // Items can only be changed when ItemsSource is null. With a bound source, the value
            // goes straight to the base check.
            if (value != null && box.ItemsSource == null && !box.Items.Contains(value))
            {
                box.Items.Add(value);
            }
            return BaseCoerceSelectedItem(d, value);
        }

        public bool IsAutoMoveFocusToNext
        {
            get { return (bool)GetValue(IsAutoMoveFocusToNextProperty); }
            set { SetValue(IsAutoMoveFocusToNextProperty, value); }
        }

        public bool IsDropDownButtonEnabled
        {
            get { return (bool)GetValue(IsDropDownButtonEnabledProperty); }
            set { SetValue(IsDropDownButtonEnabledProperty, value); }
        }

        /// <summary>
        /// A selection made before the template was applied is shown once the input exists.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateInputTextInternal(GetSelectionText());
        }

        protected override SearcherSelector GetSelectorOverride()
        {
            // Created on first request and then reused, so there is one selector per box.
            return _selector ?? (_selector = new SearcherSelector(this));
        }

        protected override void OnInputKeyboardGotFocus()
        {
            if (SearchOnFocus)
            {
                IsDropDownOpen = true;
            }
        }

        /// <summary>
        /// Text that chose nothing is dropped: an empty input clears the selection, any other
        /// text goes back to the selection's text.
        /// </summary>
        protected override void OnInputKeyboardLostFocus()
        {
            IsDropDownOpen = false;
            if (string.IsNullOrEmpty(Input.Text))
            {
                SelectedItem = null;
            }
            UpdateInputTextInternal(GetSelectionText());
        }

        protected override void OnDropDownOpened()
        {
            Search();
        }

        protected internal override void OnItemLeftButtonClicked(object content)
        {
            Choose(content);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Enter only chooses when the drop-down is open with a highlighted item. Otherwise the
            // key goes to the base handling.
            if (e.Key == Key.Enter && IsDropDownOpen && Selector?.SelectedItem != null)
            {
                Choose(Selector.SelectedItem);
                e.Handled = true;
                return;
            }
            if (e.Key == Key.Escape && IsDropDownOpen)
            {
                IsDropDownOpen = false;
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void DoSearchWithoutSourceProvider()
        {
            // While the input shows the selection, every item is listed, so another can be chosen.
            var text = Input?.Text == GetSelectionText() ? null : Input?.Text;
            UpdateSelectorSourceByLocal(SearchContext.FilterLocal(Items, text,
                item => SearchItemText.GetItemText(item, null, DisplayMemberPath)));
        }

        protected override void ClearExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedItem = null;
            UpdateInputTextInternal(string.Empty);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateInputTextInternal(GetSelectionText());
        }

        /// <summary>
        /// An item found by the provider is kept as the box's only item: the items held before
        /// are cleared, and setting the SelectedItem adds it.
        /// </summary>
        private void Choose(object item)
        {
            // Choosing an item the box already holds keeps the list as it is.
            if (ItemsSource == null && !Items.Contains(item))
            {
                Items.Clear();
            }
            SelectedItem = item;
            IsDropDownOpen = false;
            UpdateInputTextInternal(GetSelectionText());
            // A selection made while focus is elsewhere never moves focus.
            if (IsAutoMoveFocusToNext && Input != null && Input.IsKeyboardFocused)
            {
                Win32Helper.SimulateTab(this);
            }
        }

        private void Search()
        {
            // Nothing is searched before the template provides the input.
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

        private string GetSelectionText()
        {
            // No selection gives an empty string, so an empty input counts as showing the
            // selection.
            return SearchItemText.GetDisplayText(SelectedItem, SourceProvider?.Formatter, DisplayMemberPath) ?? string.Empty;
        }
    }
}
