/*
 * Abstract ListBox-based search box: a SearcherInput named PART_InputBox in the template takes the
 * typed text, and a result list supplied by the subclass is shown in a Popup below the control
 * that is built on first use. While the input has keyboard focus, each text change opens the
 * drop-down. The text then goes either to the SearchContext built for the current SourceProvider
 * or to the subclass's local search hook. Results come back through SearchCompleted or
 * UpdateSelectorSourceByLocal and reach ApplySearchResult, which fills the selector, updates
 * FilteredCount and preselects an item. The Flags bit set is shared state: it suppresses searches
 * during internal text writes and provider swaps, and records whether the popup is shown. While
 * the drop-down is open, a MouseHook watches presses and wheel turns outside the control and the
 * selector.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ZALRIREN.Framework.BaseControls.Media;
using ZALRIREN.Framework.BaseControls.Windows;
using Control = System.Windows.Controls.Control;

#endregion

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    ///     Searcher
    ///     NOTE:Searcher DropDown opened state must mapping to keyboard Focused state!
    ///     but when searcher opened when Text is changed then forced opened
    /// </summary>
    public abstract class Searcher : ListBox, IWatermarkControl
    {
        /// <summary>
        /// Template part name looked up in OnApplyTemplate; a template without a SearcherInput of
        /// this name makes the control throw when the template is applied.
        /// </summary>
        private const string PART_InputBox = "PART_InputBox";

        /// <summary>
        /// Created the first time the drop-down opens and reused afterwards; it hosts Selector as
        /// its child.
        /// </summary>
        private Popup _popup;
        /// <summary>
        /// Built by the first ShowBubble call and kept for all later calls.
        /// </summary>
        private ZalrirenBubble _bubble;

        #region INTERNAL FIELDS

        protected string LastSearchText;

        /// <summary>
        /// Result list returned by GetSelectorOverride in OnApplyTemplate; it is null until the
        /// template is applied.
        /// </summary>
        protected SearcherSelector Selector;

        /// <summary>
        /// Set from the template in OnApplyTemplate; several members check it for null because they
        /// may run before that.
        /// </summary>
        protected SearcherInput Input;

        /// <summary>
        /// Replaced by a new context on every SourceProvider change; DoSearch queues filter tasks
        /// on it.
        /// </summary>
        internal SearchContext SearchContext;

        /// <summary>
        /// Copy of SourceProvider taken while IsChangingSourceProvider is set.
        /// </summary>
        protected ISourceProvider InternalSourceProvider;

        /// <summary>
        /// Called from OnInputIsKeyboardFocusedChanged when the input gains keyboard focus; the
        /// method below is called when it loses focus.
        /// </summary>
        protected abstract void OnInputKeyboardGotFocus();

        protected abstract void OnInputKeyboardLostFocus();

        /// <summary>
        /// Called once per template application; returning null makes OnApplyTemplate throw.
        /// </summary>
        protected abstract SearcherSelector GetSelectorOverride();

        #endregion

        #region CLR PROPERTIES

        public object Label
        {
            get { return GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public object LastContent
        {
            get { return GetValue(LastContentProperty); }
            set { SetValue(LastContentProperty, value); }
        }

        public double InputAreaMinWidth
        {
            get { return (double) GetValue(InputAreaMinWidthProperty); }
            set { SetValue(InputAreaMinWidthProperty, value); }
        }

        /// <summary>
        /// Routes every SourceProvider change, including a change to null, to
        /// OnSourceProviderChanged.
        /// </summary>
        private static void SourceProviderChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Searcher) d).OnSourceProviderChanged();
        }

        /// <summary>
        /// When null, typed text goes to DoSearchWithoutSourceProvider instead of SearchContext.
        /// </summary>
        public ISourceProvider SourceProvider
        {
            get { return (ISourceProvider) GetValue(SourceProviderProperty); }
            set { SetValue(SourceProviderProperty, value); }
        }

        public SolidColorBrush SearchHighlightBrush
        {
            get { return (SolidColorBrush) GetValue(SearchHighlightBrushProperty); }
            set { SetValue(SearchHighlightBrushProperty, value); }
        }

        public Style SelectorStyle
        {
            get { return (Style) GetValue(SelectorStyleProperty); }
            set { SetValue(SelectorStyleProperty, value); }
        }

        public Style InputStyle
        {
            get { return (Style) GetValue(InputStyleProperty); }
            set { SetValue(InputStyleProperty, value); }
        }

        public string SearchText
        {
            get { return (string) GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        public bool SearchOnFocus
        {
            get { return (bool) GetValue(SearchOnFocusProperty); }
            set { SetValue(SearchOnFocusProperty, value); }
        }

        public bool IsClearButtonEnabled
        {
            get { return (bool) GetValue(IsClearButtonEnabledProperty); }
            set { SetValue(IsClearButtonEnabledProperty, value); }
        }

        /// <summary>
        /// Forwarded one-way to the selector in OnApplyTemplate.
        /// </summary>
        public bool ShowSelectorWhenEmpty
        {
            get { return (bool) GetValue(ShowSelectorWhenEmptyProperty); }
            set { SetValue(ShowSelectorWhenEmptyProperty, value); }
        }

        private static void IsDropDownOpenChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Searcher) d).IsDropDownOpenChanged();
        }

        /// <summary>
        /// The popup is shown and hidden only through changes to this property, which reach
        /// IsDropDownOpenChanged.
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return (bool) GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// Set only through BeginPending and StopPending, which also set IsSearching.
        /// </summary>
        public bool IsPending
        {
            get { return (bool) GetValue(IsPendingProperty); }
            private set { SetValue(IsPendingPropertyKey, value); }
        }

        /// <summary>
        /// True from TryShowSearchLoading until ApplySearchResult finishes; forwarded one-way to
        /// the selector's own IsSearching property.
        /// </summary>
        public bool IsSearching
        {
            get { return (bool) GetValue(IsSearchingProperty); }
            private set { SetValue(IsSearchingPropertyKey, value); }
        }

        /// <summary>
        /// Item count of the selector after the latest non-null result; a null result leaves the
        /// previous count in place.
        /// </summary>
        public int FilteredCount
        {
            get { return (int) GetValue(FilteredCountProperty); }
            private set { SetValue(FilteredCountPropertyKey, value); }
        }

        public DataTemplate SelectionTemplate
        {
            get { return (DataTemplate) GetValue(SelectionTemplateProperty); }
            set { SetValue(SelectionTemplateProperty, value); }
        }

        public DataTemplateSelector SelectionTemplateSelector
        {
            get { return (DataTemplateSelector) GetValue(SelectionTemplateSelectorProperty); }
            set { SetValue(SelectionTemplateSelectorProperty, value); }
        }

        /// <summary>
        ///     Selection DisplayMemberPath priority then this.DisplayMemberPath
        /// </summary>
        public string SelectionDisplayMemberPath
        {
            // Falls back to DisplayMemberPath when the selection path is null or empty; with
            // SelectionDisplayMemberPath unset and DisplayMemberPath "Name", this returns "Name".
            get
            {
                var selectionDisplayMemberPath = (string) GetValue(SelectionDisplayMemberPathProperty);

                if (string.IsNullOrEmpty(selectionDisplayMemberPath))
                {
                    selectionDisplayMemberPath = (string) GetValue(DisplayMemberPathProperty);
                }

                return selectionDisplayMemberPath;
            }
            set { SetValue(SelectionDisplayMemberPathProperty, value); }
        }

        public string SelectionStringFormat
        {
            // Same fallback as SelectionDisplayMemberPath, using ItemStringFormat when the
            // selection format is null or empty.
            get
            {
                var itemStringFormat = (string) GetValue(SelectionStringFormatProperty);

                if (string.IsNullOrEmpty(itemStringFormat))
                {
                    itemStringFormat = (string) GetValue(ItemStringFormatProperty);
                }

                return itemStringFormat;
            }
            set { SetValue(SelectionStringFormatProperty, value); }
        }

        #endregion

        /// <summary>
        ///     Searcher Control States
        /// </summary>
        internal SearcherStates Flags = SearcherStates.None;

        #region CTOR

        /// <summary>
        /// Binds the Clear command to ClearExecuted, and disposes any live mouse hook when the
        /// control is unloaded.
        /// </summary>
        protected Searcher()
        {
            CommandBindings.Add(new CommandBinding(ZalrirenCommands.Clear, ClearExecuted));
            Unloaded += (s, args) => TryDestroyHook();
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Handler for ZalrirenCommands.Clear bound in the constructor; the base version does
        /// nothing.
        /// </summary>
        protected virtual void ClearExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        #endregion

        #region OVERRIDE METHODS

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The part must be a SearcherInput; an element of that name with another type is
            // treated as missing.
            Input = Template.FindName(PART_InputBox, this) as SearcherInput;

            if (Input == null)
            {
                throw new Exception("Can not find a SearcherInput named PART_InputBox in the template of Searcher");
            }

            // Focus changes drive the subclass's got/lost focus hooks, and text changes drive
            // searching.
            Input.IsKeyboardFocusedChanged += OnInputIsKeyboardFocusedChanged;
            Input.TextChanged += OnInputTextChanged;
            // Two-way, so SearchText and the input's Text stay in step in both directions.
            BindingHelper.InternalBinding(Input, TextBox.TextProperty, this, new PropertyPath(SearchTextProperty),
                BindingMode.TwoWay);

            BindingHelper.InternalBinding(Input, StyleProperty, this, new PropertyPath(InputStyleProperty),
                BindingMode.OneWay);

            // The subclass builds the result list here; it is not part of the template and is
            // later hosted in the popup.
            Selector = GetSelectorOverride();

            if (Selector == null)
            {
                throw new Exception(" Method GetSelectorOverride() must not return null");
            }

            // pass dependency properties to selector
            BindingHelper.InternalBinding(Selector, StyleProperty, this, new PropertyPath(SelectorStyleProperty),
                BindingMode.OneWay);

            // The ListBox display settings are mirrored one-way onto the selector, so result items
            // use the display path, format, template and template selector set on this control.
            BindingHelper.InternalBinding(Selector, DisplayMemberPathProperty, this,
                new PropertyPath("(0)", DisplayMemberPathProperty, BindingMode.OneWay),
                BindingMode.OneWay);

            BindingHelper.InternalBinding(Selector, ItemStringFormatProperty, this,
                new PropertyPath("(0)", ItemStringFormatProperty, BindingMode.OneWay),
                BindingMode.OneWay);

            BindingHelper.InternalBinding(Selector, ItemTemplateProperty, this,
                new PropertyPath("(0)", ItemTemplateProperty, BindingMode.OneWay),
                BindingMode.OneWay);

            BindingHelper.InternalBinding(Selector, ItemTemplateSelectorProperty, this,
                new PropertyPath("(0)", ItemTemplateSelectorProperty, BindingMode.OneWay),
                BindingMode.OneWay);

            BindingHelper.InternalBinding(Selector, SearcherSelector.IsSearchingProperty, this,
                new PropertyPath("(0)", IsSearchingProperty, BindingMode.OneWay),
                BindingMode.OneWay);

            BindingHelper.InternalBinding(Selector, SearcherSelector.ShowSelectorWhenEmptyProperty, this,
                new PropertyPath(ShowSelectorWhenEmptyProperty), BindingMode.OneWay);
        }

        /// <summary>
        /// Disposes any existing hook first, so at most one hook is alive per control.
        /// </summary>
        private void InitialHook()
        {
            TryDestroyHook();
            _hook = new MouseHook(OnHookedMouseAction);
        }

        private void TryDestroyHook()
        {
            if (_hook == null) return;
            _hook.Dispose();
            _hook = null;
        }

        /// <summary>
        /// Selector being null means the template has not been applied yet, so hooked events are
        /// ignored until then.
        /// </summary>
        private void OnHookedMouseAction(object sender, MouseHookedArgs e)
        {
            if (Selector == null) return;

            if (e.Action == MouseActionTypes.Down)
            {
                // A press counts as outside only when it hits neither this control, nor the
                // selector, nor the area MouseDownHitTest reports; each hit test uses the pointer
                // position relative to its own element.
                if (VisualTreeHelper.HitTest(this, Mouse.GetPosition(this)) == null
                    && VisualTreeHelper.HitTest(Selector, Mouse.GetPosition(Selector)) == null
                    && MouseDownHitTest() == null)
                {
                    // clicked outside
                    OnClickOutSide();
                }
            }
            else if (e.Action == MouseActionTypes.Wheel || e.Action == MouseActionTypes.HWheel)
            {
                // A wheel turn over neither the selector nor MouseWheelHitTest's area, while the
                // drop-down is open, sets Stop on the hook arguments.
                if (VisualTreeHelper.HitTest(Selector, Mouse.GetPosition(Selector)) == null
                    && MouseWheelHitTest() == null &&
                    IsDropDownOpen)
                {
                    e.Stop = true;
                }
            }
        }

        /// <summary>
        /// Override to add a region whose presses count as inside; null adds none.
        /// </summary>
        protected virtual HitTestResult MouseDownHitTest()
        {
            return null;
        }

        protected virtual HitTestResult MouseWheelHitTest()
        {
            return null;
        }

        /// <summary>
        /// Closing the drop-down here also removes the hook through IsDropDownOpenChanged.
        /// </summary>
        protected virtual void OnClickOutSide()
        {
            IsDropDownOpen = false;
        }

        private void OnInputIsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Input.IsKeyboardFocused)
            {
                OnInputKeyboardGotFocus();
            }
            else
            {
                OnInputKeyboardLostFocus();
            }
        }

        /// <summary>
        /// The watermark is updated on every change. The search part runs only while the input has
        /// keyboard focus, so text that arrives through SearchText while unfocused does not open
        /// the drop-down.
        /// </summary>
        protected virtual void OnInputTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateWatermarkVisibility();

            if (!Input.IsKeyboardFocused) return;

            // These flags mark text changes the control makes itself, which must not start a
            // search.
            if (SearcherStateHelper.CheckState(ref Flags, SearcherStates.IsChangingSourceProvider) ||
                SearcherStateHelper.CheckState(ref Flags, SearcherStates.IsUpdatingInputTextInternal))
            {
                return;
            }

            // Typing always forces the drop-down open before the search starts.
            IsDropDownOpen = true;

            if (SourceProvider == null)
            {
                DoSearchWithoutSourceProvider();
            }
            else
            {
                DoSearch();
            }
        }

        /// <summary>
        /// Writes the input text with IsUpdatingInputTextInternal set, so OnInputTextChanged skips
        /// searching. The flag is removed in finally even when the write throws. Before the
        /// template is applied, nothing is written.
        /// </summary>
        protected void UpdateInputTextInternal(string text)
        {
            try
            {
                if (Input == null)
                {
                    return;
                }

                SearcherStateHelper.AddState(ref Flags, SearcherStates.IsUpdatingInputTextInternal);

                Input.Text = text;
            }
            finally
            {
                SearcherStateHelper.RemoveState(ref Flags, SearcherStates.IsUpdatingInputTextInternal);
            }
        }

        /// <summary>
        /// IsChangingSourceProvider is set around the swap, so text changes made during it,
        /// including any from OnSourceProviderChangedOverride, do not start a search.
        /// </summary>
        private void OnSourceProviderChanged()
        {
            try
            {
                SearcherStateHelper.AddState(ref Flags, SearcherStates.IsChangingSourceProvider);

                InternalSourceProvider = SourceProvider;

                // A fresh context is built for every provider, null included.
                SearchContext = new SearchContext(SourceProvider);

                OnSourceProviderChangedOverride();
            }
            finally
            {
                SearcherStateHelper.RemoveState(ref Flags, SearcherStates.IsChangingSourceProvider);
            }
        }


        protected virtual void OnSourceProviderChangedOverride()
        {
        }

        /// <summary>
        ///     Search with SourceProvider
        /// </summary>
        protected virtual void DoSearch()
        {
            // IsSearching goes true before the task is queued, and ApplySearchResult clears it
            // when a result arrives. Exceptions while queuing are only traced.
            try
            {
                TryShowSearchLoading();

                SearchContext.AddFilterTask(Input.Text, SearchCompleted);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }

        protected virtual void DoSearchWithoutSourceProvider()
        {
        }

        /// <summary>
        /// Callback handed to SearchContext. Dispatcher.Invoke runs the body on this control's
        /// thread and blocks the caller until it ends. A cancelled token drops the result without
        /// touching the selector or IsSearching.
        /// </summary>
        protected void SearchCompleted(IEnumerable enumerable, CancellationToken token)
        {
            Dispatcher.Invoke(() =>
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                ApplySearchResult(enumerable, "By Search");
            });
        }

        /// <summary>
        /// Entry for subclasses that filter locally; it runs on the calling thread and does not go
        /// through the dispatcher.
        /// </summary>
        protected void UpdateSelectorSourceByLocal(IEnumerable enumerable)
        {
            ApplySearchResult(enumerable, "By Local");
        }

        /// <summary>
        /// A null result clears the selector's items and skips the count and preselection, yet
        /// finally still clears IsSearching. Any exception is traced and swallowed.
        /// </summary>
        private void ApplySearchResult(IEnumerable enumerable, string message)
        {
            try
            {
                if (enumerable == null)
                {
                    Selector.ItemsSource = null;
                    return;
                }

                Selector.ItemsSource = enumerable;

                // Counted after ItemsSource is set, so it reflects the selector's items. The
                // preselection below uses Math.Max(SelectedIndex, 0): with no selection (-1) index
                // 0 is preselected, and with SelectedIndex 3 it stays at 3.
                FilteredCount = Selector.Items.Count;

                // always keep last
                KeepLastSelectionsOnApplySearchResult(Selector.Items);

                // preselect the first item for usability
                Selector.PreSelect(Math.Max(Selector.SelectedIndex, 0));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
            finally
            {
                TryHideSearchLoading();
            }
        }

        /// <summary>
        ///     if enumerable items contains last selected items then set these items selection is true
        /// </summary>
        /// <param name="collection"></param>
        protected virtual void KeepLastSelectionsOnApplySearchResult(ICollection collection)
        {
        }

        /// <summary>
        /// Show and hide only flip IsSearching, while BeginPending and StopPending flip IsPending
        /// as well.
        /// </summary>
        protected void TryShowSearchLoading()
        {
            IsSearching = true;
        }

        protected void TryHideSearchLoading()
        {
            IsSearching = false;
        }

        /// <summary>
        /// Pending implies searching: both flags are set here and cleared together in StopPending.
        /// </summary>
        protected void BeginPending()
        {
            IsSearching = true;
            IsPending = true;
        }

        protected void StopPending()
        {
            IsSearching = false;
            IsPending = false;
        }

        /// <summary>
        /// Opening installs the hook before showing the popup, and closing removes it before
        /// hiding, so the hook lives only while the drop-down is open. Subclasses are told after
        /// the popup state has changed.
        /// </summary>
        private void IsDropDownOpenChanged()
        {
            if (IsDropDownOpen)
            {
                InitialHook();
                ShowSelectorByPopup();
                OnDropDownOpened();
            }
            else
            {
                TryDestroyHook();
                HideSelectorByPopup();
                OnDropDownClosed();
            }
        }

        /// <summary>
        /// IsSelectorOpening is set here and removed in HideSelectorByPopup, so the flag tracks
        /// whether the popup is shown and decides what the arrow keys do.
        /// </summary>
        private void ShowSelectorByPopup()
        {
            SearcherStateHelper.AddState(ref Flags, SearcherStates.IsSelectorOpening);

            // Matched to the control's current width on every opening, so the list follows any
            // resizing between openings.
            Selector.Width = ActualWidth;

            if (_popup == null)
            {
                // The selector gets a 32-unit margin inside the popup and the popup a matching
                // negative margin; both are set only when the popup is first built.
                Selector.Margin = new Thickness(32);
                _popup = new Popup
                {
                    PlacementTarget = this,
                    Placement = PlacementMode.Bottom,
                    Child = Selector,
                    StaysOpen = true,
                    Focusable = false,
                    AllowsTransparency = true,
                    VerticalOffset = 3,
                    PopupAnimation = PopupAnimation.None,
                    Margin = new Thickness(-32)
                };

                // A right-button press anywhere in the popup closes the drop-down.
                _popup.PreviewMouseRightButtonDown += Popup_PreviewMouseRightButtonDown;
            }

            // StaysOpen is true, so the popup closes only when IsDropDownOpen goes false.
            _popup.IsOpen = true;
        }

        private void Popup_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsDropDownOpen = false;
        }

        /// <summary>
        /// Works even before any popup has been built; the flag is cleared either way.
        /// </summary>
        private void HideSelectorByPopup()
        {
            if (_popup != null)
            {
                _popup.IsOpen = false;
            }

            SearcherStateHelper.RemoveState(ref Flags, SearcherStates.IsSelectorOpening);
        }

        protected virtual void OnDropDownOpened()
        {
        }

        protected virtual void OnDropDownClosed()
        {
        }

        /// <summary>
        /// Reuses one bubble; this overload leaves Background as any earlier call set it.
        /// </summary>
        protected void ShowBubble(object content)
        {
            if (_bubble == null)
            {
                _bubble = new ZalrirenBubble
                {
                    BubbleLocation = BubbleLocation.Top
                };
            }

            _bubble.Content = content;

            _bubble.Show(this);
        }

        /// <summary>
        /// Same as the overload above, but also replaces the bubble's background, which then
        /// persists for later calls.
        /// </summary>
        protected void ShowBubble(object content, Brush backBrush)
        {
            if (_bubble == null)
            {
                _bubble = new ZalrirenBubble
                {
                    BubbleLocation = BubbleLocation.Top
                };
            }

            _bubble.Content = content;
            _bubble.Background = backBrush;

            _bubble.Show(this);
        }

        /// <summary>
        /// Does nothing if no bubble was ever shown.
        /// </summary>
        protected void HideBubble()
        {
            _bubble?.Hide();
        }

        #endregion

        /// <summary>
        /// Up and Down are marked handled, so the ListBox's own arrow-key handling does not see
        /// them. Tab is left unhandled, so focus still moves on.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                    OnLast();
                    e.Handled = true;
                    break;
                case Key.Tab:
                    OnTabPressed(e);
                    break;
                case Key.Down:
                    OnNext();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// With the popup hidden, the first Down focuses the input and opens the drop-down; later
        /// presses move the preselection down.
        /// </summary>
        private void OnNext()
        {
            if (!SearcherStateHelper.CheckState(ref Flags, SearcherStates.IsSelectorOpening))
            {
                Input.Focus();
                IsDropDownOpen = true;
            }
            else
            {
                Selector.PreSelectNext();
            }
        }

        /// <summary>
        /// Same as OnNext, moving the preselection up once the popup is shown.
        /// </summary>
        private void OnLast()
        {
            if (!SearcherStateHelper.CheckState(ref Flags, SearcherStates.IsSelectorOpening))
            {
                Input.Focus();
                IsDropDownOpen = true;
            }
            else
            {
                Selector.PreSelectLast();
            }
        }

        /// <summary>
        /// Closes the drop-down; the key event is not consumed.
        /// </summary>
        private void OnTabPressed(KeyEventArgs e)
        {
            IsDropDownOpen = false;
        }

        public void FocusInput()
        {
            Input?.Focus();
        }

        /// <summary>
        /// Any press on the control moves focus to the input; marking the event handled stops it
        /// from routing further.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            Input?.Focus();

            e.Handled = true;
        }

        /// <summary>
        /// Empty by default; being protected internal, it can be called from elsewhere in this
        /// assembly.
        /// </summary>
        protected internal virtual void OnItemLeftButtonClicked(object content)
        {
        }

        internal FrameworkElement GetSelector()
        {
            return Selector;
        }

        /// <summary>
        /// Because SelectionDisplayMemberPath falls back to DisplayMemberPath, a change here calls
        /// DependencyObject's NotifySubPropertyChange by name through ReflectUtil, passing
        /// SelectionDisplayMemberPathProperty.
        /// </summary>
        protected override void OnDisplayMemberPathChanged(string oldDisplayMemberPath, string newDisplayMemberPath)
        {
            ReflectUtil.Invoke(this, typeof(DependencyObject), "NotifySubPropertyChange",
                SelectionDisplayMemberPathProperty);
        }

        /// <summary>
        /// Same as above for the format fallback, passing SelectionStringFormatProperty.
        /// </summary>
        protected override void OnItemStringFormatChanged(string oldDisplayMemberPath, string newDisplayMemberPath)
        {
            ReflectUtil.Invoke(this, typeof(DependencyObject), "NotifySubPropertyChange", SelectionStringFormatProperty);
        }

        /// <summary>
        /// Empty callbacks registered by the metadata overrides in the static constructor.
        /// </summary>
        private static void OnItemStringFormatChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnDisplayMemberPathChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnItemTemplateChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnItemTemplateSelectorChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// Path and format changes both rebuild the generated selector from the resolved path and
        /// format.
        /// </summary>
        private static void OnSelectionDisplayMemberPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (Searcher) d;

            UpdateDisplayMemberTemplateSelector(source, source.SelectionDisplayMemberPath, source.SelectionStringFormat,
                source.SelectionTemplateSelector, SelectionTemplateSelectorProperty,
                SelectionDisplayMemberPathProperty);
        }

        private static void OnSelectionStringFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (Searcher) d;

            UpdateDisplayMemberTemplateSelector(source, source.SelectionDisplayMemberPath, source.SelectionStringFormat,
                source.SelectionTemplateSelector, SelectionTemplateSelectorProperty,
                SelectionDisplayMemberPathProperty);
        }

        /// <summary>
        /// Template and template selector changes only validate; they never set anything.
        /// </summary>
        private static void OnSelectionTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (Searcher) d;

            CheckTemplateSource(source, source.SelectionDisplayMemberPath, source.SelectionTemplateSelector,
                SelectionTemplateProperty);
        }

        private static void OnSelectionTemplateSelectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (Searcher) d;

            CheckTemplateSource(source, source.SelectionDisplayMemberPath, source.SelectionTemplateSelector,
                SelectionTemplateProperty);
        }

        /// <summary>
        /// With a path or format, this installs a new SelectionDisplayMemberTemplateSelector. It
        /// throws instead when a different selector is present and that selector was set locally,
        /// or the path is not a local value. With neither path nor format, it removes only a
        /// selector it generated itself and leaves any other in place. SetValue re-enters
        /// OnSelectionTemplateSelectorChanged, so a locally set SelectionTemplate makes this call
        /// throw there.
        /// </summary>
        private static void UpdateDisplayMemberTemplateSelector(
            DependencyObject source, string displayMemberPath,
            string stringFormat,
            DataTemplateSelector itemTemplateSelector,
            DependencyProperty templateSelectorProperty, DependencyProperty displayMemberPathProperty)
        {
            if (!string.IsNullOrEmpty(displayMemberPath) || !string.IsNullOrEmpty(stringFormat))
            {
                // DataTemplateSelector is readonly
                if (itemTemplateSelector != null &&
                    !(itemTemplateSelector is SelectionDisplayMemberTemplateSelector) &&
                    (source.ReadLocalValue(templateSelectorProperty) != DependencyProperty.UnsetValue ||
                     source.ReadLocalValue(displayMemberPathProperty) == DependencyProperty.UnsetValue))
                {
                    throw new InvalidOperationException(
                        "Can not set DisplayMemberPath when DataTemplateSelector is set");
                }

                source.SetValue(templateSelectorProperty,
                    new SelectionDisplayMemberTemplateSelector(displayMemberPath, stringFormat));
            }
            else if (itemTemplateSelector is SelectionDisplayMemberTemplateSelector)
            {
                source.ClearValue(templateSelectorProperty);
            }
        }

        /// <summary>
        /// With a non-empty resolved path, the selector must be the generated one and no
        /// SelectionTemplate may be set locally. A null selector fails too: with DisplayMemberPath
        /// "Name" and no generated selector yet, setting SelectionTemplate throws
        /// "DataTemplateSelector breaks DisplayMemberPath". An empty path skips all checks.
        /// </summary>
        private static void CheckTemplateSource(DependencyObject source, string displayMemberPath,
            DataTemplateSelector templateSelector, DependencyProperty itemTemplateProperty)
        {
            if (!string.IsNullOrEmpty(displayMemberPath))
            {
                if (!(templateSelector is SelectionDisplayMemberTemplateSelector))
                {
                    throw new InvalidOperationException("DataTemplateSelector breaks DisplayMemberPath");
                }

                if (IsTemplateDefined(itemTemplateProperty, source))
                {
                    throw new InvalidOperationException("DataTemplate breaks DisplayMemberPath");
                }
            }
        }

        /// <summary>
        /// Only a local, non-null value counts; values that come from styles or defaults are not
        /// returned by ReadLocalValue.
        /// </summary>
        private static bool IsTemplateDefined(DependencyProperty templateProperty, DependencyObject d)
        {
            object localValue = d.ReadLocalValue(templateProperty);

            if (localValue == DependencyProperty.UnsetValue || localValue == null)
            {
                return false;
            }

            return true;
        }

        public Visibility WatermarkVisibility
        {
            get { return (Visibility) GetValue(WatermarkVisibilityProperty); }
            protected set { SetValue(WatermarkVisibilityPropertyKey, value); }
        }

        public Thickness WatermarkMargin
        {
            get { return (Thickness) GetValue(WatermarkMarginProperty); }
            protected set { SetValue(WatermarkMarginPropertyKey, value); }
        }

        /// <summary>
        /// Before the template is applied, visibility follows the ListBox selection and is shown
        /// when SelectedIndex is -1. Afterwards it follows the input and is shown only while the
        /// text is null or empty.
        /// </summary>
        protected virtual void UpdateWatermarkVisibility()
        {
            if (Input != null)
            {
                WatermarkVisibility = string.IsNullOrEmpty(Input.Text)
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
            else if (Input == null)
            {
                WatermarkVisibility = SelectedIndex == -1 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The IWatermarkControl members forward this control's own font, alignment and padding
        /// values.
        /// </summary>
        FontFamily IWatermarkControl.FontFamily
        {
            get { return FontFamily; }
        }

        double IWatermarkControl.FontSize
        {
            get { return FontSize; }
        }

        VerticalAlignment IWatermarkControl.VerticalContentAlignment
        {
            get { return VerticalContentAlignment; }
        }

        HorizontalAlignment IWatermarkControl.HorizontalContentAlignment
        {
            get { return HorizontalContentAlignment; }
        }

        Thickness IWatermarkControl.Padding
        {
            get { return Padding; }
        }

        #region FIELDS

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(object), typeof(Searcher), new PropertyMetadata(null));


        public static readonly DependencyProperty LastContentProperty =
            DependencyProperty.Register("LastContent", typeof(object), typeof(Searcher), new PropertyMetadata(null));

        /// <summary>
        ///     Searcher minimum width, default value 28
        /// </summary>
        public static readonly DependencyProperty InputAreaMinWidthProperty =
            DependencyProperty.Register("InputAreaMinWidth", typeof(double), typeof(Searcher), new PropertyMetadata(28d));


        public static readonly DependencyProperty SourceProviderProperty =
            DependencyProperty.Register("SourceProvider", typeof(ISourceProvider), typeof(Searcher),
                new PropertyMetadata(null, SourceProviderChangedCallback));


        public static readonly DependencyProperty SearchHighlightBrushProperty =
            DependencyProperty.Register("SearchHighlightBrush", typeof(SolidColorBrush), typeof(Searcher),
                new PropertyMetadata(Brushes.Red));


        /// <summary>
        ///     Selector Style
        /// </summary>
        public static readonly DependencyProperty SelectorStyleProperty =
            DependencyProperty.Register("SelectorStyle", typeof(Style), typeof(Searcher),
                new PropertyMetadata(null));


        /// <summary>
        ///     Input Style
        /// </summary>
        public static readonly DependencyProperty InputStyleProperty =
            DependencyProperty.Register("InputStyle", typeof(Style), typeof(Searcher),
                new PropertyMetadata(null));


        /// <summary>
        ///     SearchText
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register("SearchText", typeof(string), typeof(Searcher),
                new PropertyMetadata(null));


        /// <summary>
        ///     to tell the internal to search when focused
        /// </summary>
        public static readonly DependencyProperty SearchOnFocusProperty =
            DependencyProperty.Register("SearchOnFocus", typeof(bool), typeof(Searcher),
                new PropertyMetadata(false));


        /// <summary>
        ///     IsClear Button Enabled
        /// </summary>
        public static readonly DependencyProperty IsClearButtonEnabledProperty =
            DependencyProperty.Register("IsClearButtonEnabled", typeof(bool), typeof(Searcher),
                new PropertyMetadata(true));


        /// <summary>
        ///     Selector will show when Searcher is empty state
        /// </summary>
        public static readonly DependencyProperty ShowSelectorWhenEmptyProperty =
            DependencyProperty.Register("ShowSelectorWhenEmpty", typeof(bool), typeof(Searcher),
                new PropertyMetadata(true));


        /// <summary>
        ///     to tell the internal the state of control
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(Searcher),
                new PropertyMetadata(false, IsDropDownOpenChangedCallback));


        /// <summary>
        ///     used to tell the searcher stop be used anyother action when user type enough speed until pending finished
        /// </summary>
        private static readonly DependencyPropertyKey IsPendingPropertyKey =
            DependencyProperty.RegisterReadOnly("IsPending", typeof(bool), typeof(Searcher),
                new PropertyMetadata(false));

        /// <summary>
        /// Public read-only handle; writes go through the private key via the private setter.
        /// </summary>
        public static readonly DependencyProperty IsPendingProperty = IsPendingPropertyKey.DependencyProperty;


        private static readonly DependencyPropertyKey IsSearchingPropertyKey =
            DependencyProperty.RegisterReadOnly("IsSearching", typeof(bool), typeof(Searcher),
                new PropertyMetadata(false));

        public static readonly DependencyProperty IsSearchingProperty = IsSearchingPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey FilteredCountPropertyKey =
            DependencyProperty.RegisterReadOnly("FilteredCount", typeof(int), typeof(Searcher),
                new PropertyMetadata(0));

        public static readonly DependencyProperty FilteredCountProperty = FilteredCountPropertyKey.DependencyProperty;


        /// <summary>
        ///     Selector DataTemplate
        /// </summary>
        public static readonly DependencyProperty SelectionTemplateProperty =
            DependencyProperty.Register("SelectionTemplate", typeof(DataTemplate), typeof(Searcher),
                new PropertyMetadata(null, OnSelectionTemplateChanged));

        public static readonly DependencyProperty SelectionTemplateSelectorProperty =
            DependencyProperty.Register("SelectionTemplateSelector", typeof(DataTemplateSelector), typeof(Searcher),
                new PropertyMetadata(null, OnSelectionTemplateSelectorChanged));


        public static readonly DependencyProperty SelectionDisplayMemberPathProperty =
            DependencyProperty.Register("SelectionDisplayMemberPath", typeof(string), typeof(Searcher),
                new PropertyMetadata(null, OnSelectionDisplayMemberPathChanged));

        public static readonly DependencyProperty SelectionStringFormatProperty =
            DependencyProperty.Register("SelectionStringFormat", typeof(string), typeof(Searcher),
                new PropertyMetadata(null, OnSelectionStringFormatChanged));

        #endregion

        #region Watermark

        /// <summary>
        /// Assigned in the static constructor from its key.
        /// </summary>
        public static readonly DependencyProperty WatermarkVisibilityProperty;

        private static readonly DependencyPropertyKey WatermarkVisibilityPropertyKey =
            DependencyProperty.RegisterReadOnly("WatermarkVisibility", typeof(Visibility), typeof(Searcher),
                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Static field initializers all run before this body, so WatermarkMarginPropertyKey,
        /// declared further down, already exists when its DependencyProperty is read here. The four
        /// ListBox overrides attach the empty callbacks above, and give DisplayMemberPath an
        /// empty-string default for this type.
        /// </summary>
        static Searcher()
        {
            // [0]Modified for ListBox.DisplayMemberPath
            DisplayMemberPathProperty.OverrideMetadata(typeof(Searcher),
                new FrameworkPropertyMetadata(string.Empty, OnDisplayMemberPathChanged));

            // [0]Modified for ListBox.ItemStringFormat
            ItemStringFormatProperty.OverrideMetadata(typeof(Searcher),
                new FrameworkPropertyMetadata(null, OnItemStringFormatChanged));

            // [0]Modified for ListBox.ItemTemplate
            ItemTemplateProperty.OverrideMetadata(typeof(Searcher),
                new FrameworkPropertyMetadata(null, OnItemTemplateChanged));

            // [0]Modified for ListBox.ItemTemplateSelector
            ItemTemplateSelectorProperty.OverrideMetadata(typeof(Searcher),
                new FrameworkPropertyMetadata(null, OnItemTemplateSelectorChanged));

            #region watermark

            WatermarkVisibilityProperty = WatermarkVisibilityPropertyKey.DependencyProperty;
            WatermarkMarginProperty = WatermarkMarginPropertyKey.DependencyProperty;

            #endregion
        }

        private static readonly DependencyPropertyKey WatermarkMarginPropertyKey =
            DependencyProperty.RegisterReadOnly("WatermarkMargin", typeof(Thickness), typeof(Searcher),
                new PropertyMetadata(new Thickness(4, 0, 2, 0)));

        public static readonly DependencyProperty WatermarkMarginProperty;

        #endregion

        #region hook

        /// <summary>
        /// Exists only while the drop-down is open; InitialHook creates it and TryDestroyHook
        /// disposes it.
        /// </summary>
        private MouseHook _hook;

        #endregion
    }
}
