/*
 * Pages an in-memory list: items arrive through ItemsSource, AppendItem, AppendItems or
 * UpdateSource and are copied into SourceList. The slice for the current page goes to
 * CurrentPageItems and to TargetItemsControl. Nothing is paged until OnApplyTemplate has found all
 * twelve named parts. A change of source or page size recomputes PageCount, relabels the numbered
 * buttons and calls GotoPageOf. That sets PageIndex, whose coerce callback clamps it into 1 to
 * PageCount and whose change callback slices the list. Same-value requests call the handlers
 * directly, because re-setting an unchanged dependency property raises no change callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Twelve parts in all: nine pager buttons, the size ComboBox, the jump-to label and the
    /// jump-to TextBox. OnApplyTemplate looks each one up by name.
    /// </summary>
    [TemplatePart(Name = PartName_BtnLast, Type = typeof(ZalrirenPagerButton))]
    [TemplatePart(Name = PartName_BtnBegin, Type = typeof(ZalrirenPagerButton))]
    [TemplatePart(Name = PartName_Btn1, Type = typeof(ZalrirenPagerButton))]
    [TemplatePart(Name = PartName_Btn2, Type = typeof(ZalrirenPagerButton))]
    [TemplatePart(Name = PartName_Btn3, Type = typeof(ZalrirenPagerButton))]
    [TemplatePart(Name = PartName_Btn4, Type = typeof(ZalrirenPagerButton))]
    [TemplatePart(Name = PartName_Btn5, Type = typeof(ZalrirenPagerButton))]
    [TemplatePart(Name = PartName_BtnEnd, Type = typeof(ZalrirenPagerButton))]
    [TemplatePart(Name = PartName_BtnNext, Type = typeof(ZalrirenPagerButton))]

    [TemplatePart(Name = PartName_SizeSelector, Type = typeof(ComboBox))]

    [TemplatePart(Name = PartName_LabelJumpTo, Type = typeof(TextBlock))]
    [TemplatePart(Name = PartName_TbxJumpTo, Type = typeof(TextBox))]
    public class ZalrirenPagerBar : ItemsControl
    {
        #region Instance Parameters

        private const string PartName_BtnLast = "PART_BtnLast";
        private const string PartName_BtnBegin = "PART_BtnBegin";
        private const string PartName_Btn1 = "PART_Btn1";
        private const string PartName_Btn2 = "PART_Btn2";
        private const string PartName_Btn3 = "PART_Btn3";
        private const string PartName_Btn4 = "PART_Btn4";
        private const string PartName_Btn5 = "PART_Btn5";
        private const string PartName_BtnEnd = "PART_BtnEnd";
        private const string PartName_BtnNext = "PART_BtnNext";

        private const string PartName_SizeSelector = "PART_SizeSelector";

        private const string PartName_LabelJumpTo = "PART_LabelJumpTo";
        private const string PartName_TbxJumpTo = "PART_TbxJumpTo";

        /// <summary>
        /// Initial PageSize, and also one of the sizes the size selector offers when the template
        /// gives it no items.
        /// </summary>
        private const int DefaultSize = 10;

        private ZalrirenPagerButton _btnLast;
        private ZalrirenPagerButton _btnBegin;
        private ZalrirenPagerButton _btn1;
        private ZalrirenPagerButton _btn2;
        private ZalrirenPagerButton _btn3;
        private ZalrirenPagerButton _btn4;
        private ZalrirenPagerButton _btn5;
        private ZalrirenPagerButton _btnEnd;
        private ZalrirenPagerButton _btnNext;

        private ComboBox _sizeSelector;

        private TextBlock _label;
        private TextBox _tbxIndexer;


        /// <summary>
        /// The order is fixed: index 0 is the previous button, 1 to 7 are Begin, slots 1 to 5 and
        /// End, and 8 is next. UpdateCompositionsVisibility walks indices 1 to 7, so reordering
        /// this list changes which parts it hides.
        /// </summary>
        private List<FrameworkElement> _allElement;

        #endregion

        #region DependencyProperties

        /// <summary>
        /// Receives each page's slice as its ItemsSource; when null, the slice is only kept in
        /// CurrentPageItems.
        /// </summary>
        public static readonly DependencyProperty TargetItemsControlProperty =
            DependencyProperty.Register(
                nameof(TargetItemsControl),
                typeof(ItemsControl),
                typeof(ZalrirenPagerBar),
                new PropertyMetadata(null));

        /// <summary>
        /// Any change of page size restarts the bar at page 1 through OnPageSizeChanged.
        /// </summary>
        public static readonly DependencyProperty PageSizeProperty = DependencyProperty.Register(
            nameof(PageSize),
            typeof(int),
            typeof(ZalrirenPagerBar),
            new PropertyMetadata(DefaultSize, PageSizeChangedCallback));

        private static void PageSizeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ZalrirenPagerBar)d).OnPageSizeChanged((int)e.NewValue);
        }

        /// <summary>
        /// Defaults to 0, but any value set later passes the coerce callback, so it is at least 1
        /// afterwards.
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register(
            nameof(PageIndex),
            typeof(int),
            typeof(ZalrirenPagerBar),
            new PropertyMetadata(
                0,
                (d, e) => { ((ZalrirenPagerBar)d).OnPageIndexChanged((int)e.NewValue); },
                PageIndexCoerceValueCallback));


        /// <summary>
        /// Clamps into 1 to PageCount with the lower bound applied last, so with PageCount 0 the
        /// result is 1, not 0. For example, 9 with 7 pages becomes 7 and -2 becomes 1. The clamp
        /// reads PageCount at the time of the set, which is why UpdatePagerBar assigns PageCount
        /// before it calls GotoPageOf.
        /// </summary>
        private static object PageIndexCoerceValueCallback(DependencyObject d, object baseValue)
        {
            var self = (ZalrirenPagerBar)d;
            var value = (int)baseValue;
            if (value > self.PageCount)
            {
                value = self.PageCount;
            }

            if (value < 1)
            {
                value = 1;
            }
            return value;
        }

        /// <summary>
        /// Has no callback; only UpdatePagerBar assigns it, through the private setter.
        /// </summary>
        public static readonly DependencyProperty PageCountProperty = DependencyProperty.Register(
            nameof(PageCount),
            typeof(int),
            typeof(ZalrirenPagerBar), new PropertyMetadata(0));

        /// <summary>
        /// A newly set pager is handed this bar through SetPagerBar. Setting null calls nothing.
        /// </summary>
        public static readonly DependencyProperty PagerProperty =
            DependencyProperty.Register("Pager", typeof(ZalrirenPager), typeof(ZalrirenPagerBar), new PropertyMetadata(null, PagerChangedCallback));
        private static void PagerChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ZalrirenPagerBar)d).OnPagerChanged((ZalrirenPager)e.NewValue);
        }

        /// <summary>
        /// Item count of SourceList; every path here that changes the list refreshes it.
        /// </summary>
        public static readonly DependencyProperty ItemsCountProperty = DependencyProperty.Register(
            nameof(ItemsCount),
            typeof(int),
            typeof(ZalrirenPagerBar), new PropertyMetadata(0));

        /// <summary>
        /// Works as a one-shot trigger. When the template is complete, setting it true moves focus
        /// to the jump-to box, and the handler resets it to false at once so the next true is again
        /// a change.
        /// </summary>
        public static readonly DependencyProperty IsGoingToProperty = DependencyProperty.Register(
            nameof(IsGoingTo),
            typeof(bool),
            typeof(ZalrirenPagerBar),
            new PropertyMetadata(false, IsGoingToChangedCallback));

        private static void IsGoingToChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ZalrirenPagerBar)d).OnIsGoingToChanged((bool)e.NewValue);
        }

        #endregion
        
        public ZalrirenPager Pager
        {
            get => (ZalrirenPager)GetValue(PagerProperty);
            set => SetValue(PagerProperty, value);
        }

        /// <summary>
        /// 页数
        /// </summary>
        public int PageCount
        {
            get => (int)GetValue(PageCountProperty);
            private set => SetValue(PageCountProperty, value);
        }

        public int PageIndex
        {
            get => (int)GetValue(PageIndexProperty);
            set => SetValue(PageIndexProperty, value);
        }

        public int PageSize
        {
            get => (int)GetValue(PageSizeProperty);
            set => SetValue(PageSizeProperty, value);
        }

        public ItemsControl TargetItemsControl
        {
            get => (ItemsControl)GetValue(TargetItemsControlProperty);
            set => SetValue(TargetItemsControlProperty, value);
        }
        

        public int ItemsCount
        {
            get => (int)GetValue(ItemsCountProperty);
            set => SetValue(ItemsCountProperty, value);
        }

        public bool IsGoingTo
        {
            get => (bool)GetValue(IsGoingToProperty);
            set => SetValue(IsGoingToProperty, value);
        }

        /// <summary>
        /// The bar's own copy of the items. ItemsSource is copied into a new list, so later edits
        /// to the caller's collection are not seen until a source is set again.
        /// </summary>
        private List<object> SourceList { get; set; }

        private int SourceCount => SourceList?.Count ?? 0;


        /// <summary>
        /// Null when there is no source or there are no pages.
        /// </summary>
        public List<object> CurrentPageItems { get; private set; }




        /// <summary>
        /// Makes the theme style keyed on this type the default look, and that style's template is
        /// where the named parts come from.
        /// </summary>
        static ZalrirenPagerBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenPagerBar), new FrameworkPropertyMetadata(typeof(ZalrirenPagerBar)));
        }

        /// <summary>
        /// True only after OnApplyTemplate found every part. UpdatePagerBar, OnPageIndexChanged and
        /// OnIsGoingToChanged check it, which guards the part-touching methods they call.
        /// </summary>
        private bool _ifTemplateCompletely;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();



            // FindName resolves names within this control's template. A missing part, or one of
            // another type, yields null through the as-cast.
            _btnLast = Template.FindName(PartName_BtnLast, this) as ZalrirenPagerButton;
            _btnBegin = Template.FindName(PartName_BtnBegin, this) as ZalrirenPagerButton;
            _btn1 = Template.FindName(PartName_Btn1, this) as ZalrirenPagerButton;
            _btn2 = Template.FindName(PartName_Btn2, this) as ZalrirenPagerButton;
            _btn3 = Template.FindName(PartName_Btn3, this) as ZalrirenPagerButton;
            _btn4 = Template.FindName(PartName_Btn4, this) as ZalrirenPagerButton;
            _btn5 = Template.FindName(PartName_Btn5, this) as ZalrirenPagerButton;
            _btnEnd = Template.FindName(PartName_BtnEnd, this) as ZalrirenPagerButton;
            _btnNext = Template.FindName(PartName_BtnNext, this) as ZalrirenPagerButton;
            _sizeSelector = Template.FindName(PartName_SizeSelector, this) as ComboBox;


            

            _label = Template.FindName(PartName_LabelJumpTo, this) as TextBlock;
            _tbxIndexer = Template.FindName(PartName_TbxJumpTo, this) as TextBox;

            // One missing part leaves the bar inert: no handlers are attached and nothing is
            // paged, though sources are still stored.
            if (_btnLast is null || _btnBegin is null || _btn1 is null || _btn2 is null || _btn3 is null || 
                _btn4 is null || _btn5 is null || _btnEnd is null || _btnNext is null || _sizeSelector is null || 
                _label is null || _tbxIndexer is null)
            {
                _ifTemplateCompletely = false;
                return;
            }

            _allElement = new List<FrameworkElement> { _btnLast, _btnBegin, _btn1, _btn2, _btn3, _btn4, _btn5, _btnEnd, _btnNext,
                _sizeSelector, _label, _tbxIndexer };

            _btnLast.Click += OnBtnLastOnClick;
            _btnBegin.Click += OnBtnBeginOnClick;
            _btn1.Click += OnBtnPageClick;
            _btn2.Click += OnBtnPageClick;
            _btn3.Click += OnBtnPageClick;
            _btn4.Click += OnBtnPageClick;
            _btn5.Click += OnBtnPageClick;
            _btnEnd.Click += OnBtnEndOnClick;
            _btnNext.Click += OnBtnNextOnClick;

            // Sizes given by the template are kept as they are. Otherwise the default choices are
            // used, with the current PageSize inserted in order when absent; PageSize 15 gives 5,
            // 10, 15, 20, 50, 100.
            if (_sizeSelector.Items.Count == 0)
            {
                var sizeCollection = new List<int> { 5, 10, 20, 50, 100 };
                if (!sizeCollection.Contains(PageSize))
                {
                    sizeCollection.Add(PageSize);
                    sizeCollection.Sort();
                }
                _sizeSelector.ItemsSource = sizeCollection;
                _sizeSelector.SelectedItem = PageSize;
            }
            // Attached only after the initial selection, so that selection does not call
            // SetPageSize.
            _sizeSelector.SelectionChanged += OnSizeSelectorOnSelectionChanged;


            // PreviewKeyDown filters which keys reach the box, and KeyDown acts on Return.
            _tbxIndexer.PreviewKeyDown += TbxIndexerOnPreviewKeyDown;
            _tbxIndexer.KeyDown += OnTbxIndexerOnKeyDown;


            _ifTemplateCompletely = true;
            // A source set before the template arrived was stored but not paged, so the first
            // layout is run here at page 1.
            UpdatePagerBar(1, PageSize, SourceList);
        }
        /// <summary>
        /// 数据源变更
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // A null source becomes an empty list, so SourceList is non-null after any ItemsSource
            // change. Paging restarts at page 1.
            SourceList = newValue?.Cast<object>().ToList() ?? new List<object>();
            ItemsCount = SourceCount;
            UpdatePagerBar(1, PageSize, SourceList);
        }
        
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Preview events tunnel, so G pressed anywhere inside the bar, the jump box included,
            // is caught here. Marking it handled keeps the letter from being typed.
            if (e.Key == Key.G)
            {
                IsGoingTo = true;
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        private void OnIsGoingToChanged(bool eNewValue)
        {
            if (!eNewValue || !_ifTemplateCompletely) return;
            _tbxIndexer.Focus();
            IsGoingTo = false;
        }

        /// <summary>
        /// The order matters: PageCount is set first because the labels, the visibility and the
        /// coercion reached through GotoPageOf all depend on it.
        /// </summary>
        private void UpdatePagerBar(int pageIndex, int pageSize, IReadOnlyCollection<object> sourceList)
        {
            if (!_ifTemplateCompletely)
            {
                return;
            }
            PageCount = CalculatePaging(sourceList, pageSize);

            UpdateCompositionsVisual(pageIndex, PageCount);

            UpdateCompositionsVisibility(PageCount);

            GotoPageOf(pageIndex);
        }

        private static int CalculatePaging(IReadOnlyCollection<object> sourceList, int pageSize)
        {
            // Rounds up, so 23 items at size 10 give 3 pages. A null list gives 0 and an empty one
            // also gives 0.
            return sourceList == null ? 0 : (int)Math.Ceiling(sourceList.Count / (double)pageSize);
        }

        /// <summary>
        /// Relabels the nine buttons for page curIndex of count, then checks whichever button now
        /// shows curIndex.
        /// </summary>
        private void UpdateCompositionsVisual(int curIndex, int count)
        {
            UnCheckAll();

            _btnBegin.SetCurrentValue(ContentControl.ContentProperty, "1");
            _btnEnd.SetCurrentValue(ContentControl.ContentProperty, $"{count}");

            // Near the start, or with six pages or fewer, slots 1 to 4 show pages 2 to 5 and slot 5
            // stands for page 6. Near the end, slots 2 to 5 show count-4 to count-1. Otherwise
            // slots 2 to 4 show the current page and its two neighbours. For example, page 8 of 20
            // shows 7, 8 and 9. Slots 1 and 5 are marked as placeholders where they stand for
            // skipped pages.
            if (curIndex <= 4 || count <= 6)
            {
                _btn1.IsPlaceHolder = false;
                _btn5.IsPlaceHolder = count > 6;
                _btn5.SetCurrentValue(ContentControl.ContentProperty, "6");
                
                _btn1.SetCurrentValue(ContentControl.ContentProperty, "2");
                _btn2.SetCurrentValue(ContentControl.ContentProperty, "3");
                _btn3.SetCurrentValue(ContentControl.ContentProperty, "4");
                _btn4.SetCurrentValue(ContentControl.ContentProperty, "5");
            }
            else if (curIndex >= count - 3)
            {
                _btn1.IsPlaceHolder = true;
                _btn5.IsPlaceHolder = false;

                _btn2.SetCurrentValue(ContentControl.ContentProperty, $"{count - 4}");
                _btn3.SetCurrentValue(ContentControl.ContentProperty, $"{count - 3}");
                _btn4.SetCurrentValue(ContentControl.ContentProperty, $"{count - 2}");
                _btn5.SetCurrentValue(ContentControl.ContentProperty, $"{count - 1}");
            }
            else
            {
                _btn1.IsPlaceHolder = true;
                _btn5.IsPlaceHolder = true;

                _btn2.SetCurrentValue(ContentControl.ContentProperty, $"{curIndex - 1}");
                _btn3.SetCurrentValue(ContentControl.ContentProperty, $"{curIndex}");
                _btn4.SetCurrentValue(ContentControl.ContentProperty, $"{curIndex + 1}");
            }

            UpdateCheck(curIndex);
        }

        /// <summary>
        /// Shows as many of Begin, slots 1 to 5 and End as there are pages, up to seven. With 3
        /// pages only Begin, slot 1 and slot 2, showing pages 1 to 3, remain. With 6 pages End is
        /// collapsed and slot 5 shows page 6.
        /// </summary>
        private void UpdateCompositionsVisibility(int count)
        {
            if (_allElement != null)
            {
                for (int i = 1; i < 8; i++)
                {
                    _allElement[i].Visibility = i <= count ? Visibility.Visible : Visibility.Collapsed;
                }
            }

            // With no pages the loop has just collapsed Begin. It is shown again, disabled, so the
            // bar is not left empty.
            if (count == 0)
            {
                _btnBegin.Visibility = Visibility.Visible;
                _btnBegin.IsEnabled = false;
            }
            else
            {
                _btnBegin.IsEnabled = true;
            }

            // The jump-to box is only offered when there are more than seven pages, the most the
            // buttons can show at once.
            _label.Visibility = count > 7 ? Visibility.Visible : Visibility.Collapsed;
            _tbxIndexer.Visibility = count > 7 ? Visibility.Visible : Visibility.Collapsed;

            // Hidden rather than Collapsed, so the previous and next buttons keep their space and
            // the layout does not shift.
            if (count <= 1)
            {
                _btnLast.Visibility = Visibility.Hidden;
                _btnNext.Visibility = Visibility.Hidden;
            }
            else
            {
                _btnLast.Visibility = Visibility.Visible;
                _btnNext.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Clears IsChecked on all nine pager buttons, previous and next included, so that only the
        /// button matched by UpdateCheck ends up checked.
        /// </summary>
        private void UnCheckAll()
        {
            foreach (var btn in _allElement.OfType<ZalrirenPagerButton>())
            {
                btn.IsChecked = false;
            }
        }

        private void UpdateCheck(int curIndex)
        {
            // The match is on label text, so Begin is checked on page 1 and End on the last page.
            // If no label matches, no button is checked.
            var target = _allElement.OfType<ZalrirenPagerButton>().FirstOrDefault(b => b.Content.ToString() == curIndex.ToString());
            if (target != null)
            {
                target.IsChecked = true;
            }
        }

        /// <summary>
        /// The slice is a separate list from GetRange, so the target never shares SourceList. A
        /// null slice clears the target's items.
        /// </summary>
        private void OnPageUpdated(List<object> curList)
        {
            CurrentPageItems = curList;
            if (TargetItemsControl != null)
            {
                TargetItemsControl.ItemsSource = curList;
            }
        }

        /// <summary>
        /// Called from the PageSize change callback and from SetPageSize; both restart at page 1.
        /// </summary>
        private void OnPageSizeChanged(int pageSize)
        {
            UpdatePagerBar(1, pageSize, SourceList);
        }

        /// <summary>
        /// Slices the page out of SourceList and then refreshes the labels and the previous and
        /// next states. For page 3 at size 10 with 23 items, begin is 20 and end is 29, clamped to
        /// 22, giving GetRange(20, 3).
        /// </summary>
        private void OnPageIndexChanged(int pageIndex)
        {
            if (!_ifTemplateCompletely)
            {
                return;
            }
            List<object> rangeList = null;
            // With no pages the slice stays null. Otherwise pageIndex is expected in 1 to
            // PageCount, which the coercion of PageIndex provides, so beginIndex lies within the
            // list.
            if (SourceList != null && PageCount > 0)
            {
                var beginIndex = (pageIndex - 1) * PageSize;
                var endIndex = pageIndex * PageSize - 1;
                if (endIndex >= SourceCount)
                {
                    endIndex = SourceCount - 1;
                }

                rangeList = SourceList.GetRange(beginIndex, endIndex - beginIndex + 1);
            }

            OnPageUpdated(rangeList);

            // Run after every page change so the middle slots follow the current page.
            UpdateCompositionsVisual(pageIndex, PageCount);

            UpdateNavigationButtonVisual();
        }

        /// <summary>
        /// Disables previous on page 1 and next on the last page. With a single page both are
        /// disabled and, by UpdateCompositionsVisibility, also hidden.
        /// </summary>
        private void UpdateNavigationButtonVisual()
        {
            _btnLast.IsEnabled = true;
            _btnNext.IsEnabled = true;

            if (PageIndex == 1)
            {
                _btnLast.IsEnabled = false;
            }

            if (PageIndex == PageCount)
            {
                _btnNext.IsEnabled = false;
            }
        }

        /// <summary>
        /// Lets the assigned ZalrirenPager link back to this bar.
        /// </summary>
        private void OnPagerChanged(ZalrirenPager pager)
        {
            pager?.SetPagerBar(this);
        }

        /// <summary>
        /// Moves back one page when there is one. On page 1 it only sets its own IsChecked back to
        /// false. When it does move, UnCheckAll clears it instead.
        /// </summary>
        private void OnBtnLastOnClick(object sender, RoutedEventArgs args)
        {
            if (PageIndex > 1)
            {
                LastPage();
                return;
            }
            _btnLast.IsChecked = false;
        }

        private void OnBtnBeginOnClick(object sender, RoutedEventArgs args)
        {
            GotoBeginPage();
        }

        /// <summary>
        /// Page slots carry their page number as their label text, which is parsed back here to
        /// navigate.
        /// </summary>
        private void OnBtnPageClick(object sender, RoutedEventArgs args)
        {
            var button = (ZalrirenPagerButton)sender;
            GotoPageOf(int.Parse(button.Content.ToString()));
        }

        private void OnBtnEndOnClick(object sender, RoutedEventArgs args)
        {
            GotoEndPage();
        }

        private void OnBtnNextOnClick(object sender, RoutedEventArgs args)
        {
            if (PageIndex < PageCount)
            {
                NextPage();
                return;
            }
            _btnNext.IsChecked = false;
        }

        /// <summary>
        /// The selected item is cast to int, and a new size restarts the bar at page 1.
        /// </summary>
        private void OnSizeSelectorOnSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            SetPageSize((int)_sizeSelector.SelectedItem);
        }

        /// <summary>
        /// Lets through only Return and the main-row or keypad digits. Every other key, Back and
        /// Delete included, is marked handled before the box sees it.
        /// </summary>
        private void TbxIndexerOnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
            if (!(key == Key.Return || key >= Key.D0 && key <= Key.D9 || key >= Key.NumPad0 && key <= Key.NumPad9))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// On Return, jumps only when the text is a page number from 1 to PageCount, then clears
        /// the box either way. Typing 12 with 10 pages therefore does nothing.
        /// </summary>
        private void OnTbxIndexerOnKeyDown(object sender, KeyEventArgs args)
        {
            if (args.Key == Key.Return)
            {
                if (int.TryParse(_tbxIndexer.Text, out var value) && value <= PageCount && value >= 1)
                {
                    GotoPageOf(value);
                }
                _tbxIndexer.Text = string.Empty;
            }
        }
        #region PublicMethods

        /// <summary>
        /// On the last page the request is coerced back to PageCount, which equals the current
        /// value, so no change callback runs and nothing is reloaded.
        /// </summary>
        public void NextPage()
        {
            GotoPageOf(PageIndex + 1);
        }

        /// <summary>
        /// Moves back one page. On page 1 the request is coerced back to 1, so nothing changes.
        /// </summary>
        public void LastPage()
        {
            GotoPageOf(PageIndex - 1);
        }

        public void GotoEndPage()
        {
            GotoPageOf(PageCount);
        }

        public void GotoBeginPage()
        {
            GotoPageOf(1);
        }

        /// <summary>
        /// Any other value goes through coercion, so out-of-range requests land on 1 or PageCount.
        /// SetCurrentValue keeps any binding on PageIndex in place.
        /// </summary>
        public void GotoPageOf(int pageIndex)
        {
            if (PageIndex == pageIndex)
            {
                OnPageIndexChanged(pageIndex);
                return;
            }
            SetCurrentValue(PageIndexProperty, pageIndex);
        }

        /// <summary>
        /// Same-size requests rerun the layout from page 1 directly, since an unchanged value
        /// raises no change callback.
        /// </summary>
        public void SetPageSize(int pageSize)
        {
            if (PageSize == pageSize)
            {
                OnPageSizeChanged(pageSize);
                return;
            }
            SetCurrentValue(PageSizeProperty, pageSize);
        }

        /// <summary>
        /// Stays on the current page. Through GotoPageOf's same-index path, that page is re-sliced,
        /// so a short last page fills up. With 23 items at size 10 on page 3, one more item makes
        /// it show 4.
        /// </summary>
        public void AppendItem(object item)
        {
            (SourceList ?? (SourceList = new List<object>())).Add(item);
            ItemsCount = SourceCount;
            UpdatePagerBar(PageIndex, PageSize, SourceList);
        }

        /// <summary>
        /// Like AppendItem for a whole sequence: the list is created on first use and the current
        /// page is kept.
        /// </summary>
        public void AppendItems(System.Collections.IEnumerable items)
        {
            (SourceList ?? (SourceList = new List<object>())).AddRange(items.Cast<object>());
            ItemsCount = SourceCount;
            UpdatePagerBar(PageIndex, PageSize, SourceList);
        }

        /// <summary>
        /// Refills the existing SourceList in place instead of replacing it, and returns to page 1.
        /// The control's own ItemsSource property is left as it was.
        /// </summary>
        public void UpdateSource(System.Collections.IEnumerable newSource)
        {
            if (SourceList is null)
            {
                SourceList = new List<object>();
            }
            else
            {
                SourceList.Clear();
            }
            SourceList.AddRange(newSource.Cast<object>());
            ItemsCount = SourceCount;
            UpdatePagerBar(1, PageSize, SourceList);
        }

        #endregion
    }
}
