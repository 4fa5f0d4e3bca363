/*
 * A calendar used in pairs by the range picker. It keeps no selection of its own: it hands each
 * clicked date to its Picker and draws the picker's range by setting the IsEnds and IsMarked
 * attached flags on its day buttons. The picker calls UpdateVisual with the confirmed ends and
 * UpdateFakeVisual with a hover preview. The last confirmed pair is stored so it can be drawn
 * again when the template is applied or the shown month changes. Day buttons are collected once
 * from the PART_MonthView grid; their MouseEnter handler drives the hover preview while only one
 * end is picked.
 */
namespace ZALRIREN.Framework.BaseControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using ZALRIREN.Framework.BaseControls.Media;

    public class ZalrirenDateRangePickerCalendar : ZalrirenCalendar
    {
        /// <summary>
        /// Raised while this class resets SelectedDate itself, so that selection change is not
        /// forwarded as a click.
        /// </summary>
        private bool _isUpdatingSelectionWithoutNotification;
        /// <summary>
        /// Day buttons of the month view, collected on first need and then kept. Stays null until
        /// the template contains the month view.
        /// </summary>
        private List<CalendarDayButton> _list;
        /// <summary>
        /// Must be set before the user can click a day, since OnSelectedDatesChanged and MouseHover
        /// use it without a null check.
        /// </summary>
        internal ZalrirenDateRangePicker Picker
        {
            get;
            set;
        }

        /// <summary>
        /// Flag set on day buttons strictly inside the drawn range.
        /// </summary>
        public static readonly DependencyProperty IsMarkedProperty = DependencyProperty.RegisterAttached(
            "IsMarked", typeof(bool), typeof(ZalrirenDateRangePickerCalendar), new PropertyMetadata(default(bool)));

        public static bool GetIsMarked(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsMarkedProperty);
        }

        public static void SetIsMarked(DependencyObject obj, bool value)
        {
            obj.SetValue(IsMarkedProperty, value);
        }

        /// <summary>
        /// Flag set on the day buttons of the range's start and end dates.
        /// </summary>
        public static readonly DependencyProperty IsEndsProperty = DependencyProperty.RegisterAttached(
            "IsEnds", typeof(bool), typeof(ZalrirenDateRangePickerCalendar), new PropertyMetadata(default(bool)));

        public static bool GetIsEnds(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEndsProperty);
        }

        public static void SetIsEnds(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEndsProperty, value);
        }

        static ZalrirenDateRangePickerCalendar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenDateRangePickerCalendar), new FrameworkPropertyMetadata(typeof(ZalrirenDateRangePickerCalendar)));
        }

        public ZalrirenDateRangePickerCalendar()
        {

        }

        /// <summary>
        /// The last ends passed to UpdateVisual, kept for redraws; _first also gates the hover
        /// preview.
        /// </summary>
        private DateTime? _first;
        private DateTime? _second;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateVisual(_first, _second);
        }

        /// <summary>
        /// Changing month clears every flag before redrawing, since the flags were placed for the
        /// previous month's dates.
        /// </summary>
        protected override void OnDisplayDateChanged(CalendarDateChangedEventArgs e)
        {
            ClearRender();
            UpdateVisual(_first, _second);
            base.OnDisplayDateChanged(e);
        }

        /// <summary>
        /// The clicked date is taken from the added items. The calendar's own selection is then
        /// cleared silently, so the range shows only through the flags and the same day can be
        /// clicked again. A change with no added date forwards null, which the picker ignores.
        /// </summary>
        protected override void OnSelectedDatesChanged(SelectionChangedEventArgs e)
        {
            if (_isUpdatingSelectionWithoutNotification)
            {
                return;
            }
            var date = e.AddedItems.Count == 0 ? default(DateTime?) : (DateTime)e.AddedItems[0];
            UpdateSelection(null);
            Picker.NotifySelectedDateChanged(date);
        }

        private void UpdateSelection(DateTime? date)
        {
            _isUpdatingSelectionWithoutNotification = true;
            SelectedDate = date;
            _isUpdatingSelectionWithoutNotification = false;
        }

        /// <summary>
        /// With no first end, all flags are cleared. With one end, that day is marked if it falls
        /// in the shown month and hover preview is turned on. With both ends, hover is turned off,
        /// each end in the month is marked and the days between are marked, clipped to the month.
        /// </summary>
        internal void UpdateVisual(DateTime? first, DateTime? second)
        {
            _first = first;
            _second = second;
            if (!first.HasValue)
            {
                ClearRender();
                return;
            }
            var firstDayOfMonth = DateHelper.GetDateOfFirstDayInMonth(DisplayDate);
            var lastDayOfMonth = DateHelper.GetDateOfLastDayInMonth(DisplayDate);
            if (!second.HasValue)
            {
                if (first >= firstDayOfMonth && first <= lastDayOfMonth)
                {
                    RenderEnds(first);
                }

                AllowHighlightHoveredItems();

                return;
            }

            NotAllowHighlightHoveredItems();

            if (first >= firstDayOfMonth && first <= lastDayOfMonth)
            {
                RenderEnds(first);
            }

            if (second >= firstDayOfMonth && second <= lastDayOfMonth)
            {
                RenderEnds(second);
            }

            var startDate = DateHelper.Min(first.Value, second.Value);
            var endDate = DateHelper.Max(first.Value, second.Value);
            var start = DateHelper.Max(firstDayOfMonth, startDate);
            var end = DateHelper.Min(lastDayOfMonth, endDate);
            // A clipped bound is moved one day outward because RenderMedian excludes its bounds.
            // For a range from the 20th of the previous month to the 5th of the next, start
            // becomes the previous month's last day and end the next month's 1st, so every shown
            // day is marked.
            if (start > startDate)
            {
                start = start.AddDays(-1);
            }
            if (end < endDate)
            {
                end = end.AddDays(1);
            }
            RenderMedian(start, end);
        }

        /// <summary>
        /// Only the picked date gets an end mark. end is always moved one day out so the hovered
        /// day is marked too: with the 10th picked and the 14th hovered, the 11th to the 14th are
        /// marked.
        /// </summary>
        internal void UpdateFakeVisual(DateTime first, DateTime second)
        {
            ClearRender();
            var firstDayOfMonth = DateHelper.GetDateOfFirstDayInMonth(DisplayDate);
            var lastDayOfMonth = DateHelper.GetDateOfLastDayInMonth(DisplayDate);
            if (first >= firstDayOfMonth && first <= lastDayOfMonth)
            {
                RenderEnds(first);
            }

            var startDate = DateHelper.Min(first, second);
            var endDate = DateHelper.Max(first, second);
            var start = DateHelper.Max(firstDayOfMonth, startDate);
            var end = DateHelper.Min(lastDayOfMonth, endDate);
            if (start > startDate)
            {
                start = start.AddDays(-1);
            }
            end = end.AddDays(1);
            RenderMedian(start, end);
        }

        /// <summary>
        /// Set only while exactly one end is picked. It is left unchanged when the selection is
        /// cleared, which is why MouseHover also checks _first.
        /// </summary>
        private bool _allowHighlightHoveredItems;

        private void AllowHighlightHoveredItems()
        {
            _allowHighlightHoveredItems = true;
        }

        private void NotAllowHighlightHoveredItems()
        {
            _allowHighlightHoveredItems = false;
        }

        private void ClearRender()
        {
            if (!GetElements())
            {
                return;
            }

            _list.ForEach(b =>
            {
                SetIsEnds(b, false);
                SetIsMarked(b, false);
            });
        }

        /// <summary>
        /// Callers already limit date to the shown month, and the day check repeats this against
        /// DisplayDate. The button is found by its offset from the first button showing "1": if
        /// that button is at index 3, the 15th is at index 17.
        /// </summary>
        private void RenderEnds(DateTime? date)
        {
            if (!date.HasValue)
            {
                return;
            }

            if (!GetElements())
            {
                return;
            }

            var isFirstDayContain = new DateTime(this.DisplayDate.Year, this.DisplayDate.Month, date.Value.Day) == date;
            if (!isFirstDayContain)
            {
                return;
            }

            var startIndex = this._list.FindIndex(b => b.Content?.ToString() == "1");
            var index = startIndex + date.Value.Day - 1;
            SetIsEnds(_list[index], true);
        }

        /// <summary>
        /// Both bounds are exclusive, so only buttons whose date lies strictly between them are
        /// marked, including days of neighbouring months shown in the grid. When start is not
        /// before end, nothing is marked.
        /// </summary>
        private void RenderMedian(DateTime start, DateTime end)
        {
            if (start >= end)
            {
                return;
            }

            if (!GetElements())
            {
                return;
            }

            foreach (var button in this._list)
            {
                // Every day button is expected to carry its date as a DateTime in DataContext.
                var date = (DateTime)button.DataContext;
                if (date > start && date < end)
                {
                    SetIsMarked(button, true);
                }
            }
        }

        /// <summary>
        /// Collects the day buttons only once and hooks MouseEnter on each of them at that time, so
        /// each button has one handler. Returns false until the PART_MonthView grid exists.
        /// </summary>
        private bool GetElements()
        {
            if (_list != null)
            {
                return true;
            }
            var view = GetMonthView();

            _list = view?.Children.Cast<object>().OfType<CalendarDayButton>().ToList();

            if (_list != null)
            {
                foreach (var b in _list)
                {
                    b.MouseEnter += this.ButtonOnMouseEnter;
                }
            }

            return _list != null;
        }

        private void ButtonOnMouseEnter(object sender, MouseEventArgs e)
        {
            MouseHover((CalendarDayButton)sender, true);
        }

        /// <summary>
        /// Asks the picker for a preview only while hover is allowed and a first end exists,
        /// passing the hovered button's date as the other end.
        /// </summary>
        private void MouseHover(CalendarDayButton button, bool render)
        {
            if (!_allowHighlightHoveredItems)
            {
                return;
            }
            if (!_first.HasValue)
            {
                return;
            }
            Picker.NotifySecondFakeDateChanged((DateTime)button.DataContext);
        }

        private Grid GetMonthView()
        {
            return VisualUtil.FindVisualChild<Grid>(this, "PART_MonthView");
        }
    }
}
