/*
 * A two-month date range picker. Two calendars in a popup show consecutive months, and a click on
 * either one arrives here through NotifySelectedDateChanged as a single date. The first date goes
 * into _first and the next into _second; a third click clears both and starts over, so a range is
 * built in two steps. Each step redraws both calendars and goes through UpdateText, which writes
 * the text box, DateRangeText, StartDate and EndDate in ascending order. Preset commands, typed
 * text and outside writes to StartDate or EndDate reuse this path: the presets and typed text
 * assign each calendar's SelectedDate, and outside writes are passed to NotifySelectedDateChanged
 * as clicks.
 */
namespace ZALRIREN.Framework.BaseControls
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    [TemplatePart(Name = PartName_ButtonOk, Type = typeof(Button))]
    [TemplatePart(Name = PartName_ButtonClear, Type = typeof(Button))]
    [TemplatePart(Name = PartName_TextBox, Type = typeof(TextBox))]
    [TemplatePart(Name = PartName_Popup, Type = typeof(Popup))]
    [TemplatePart(Name = PartName_LeftCalendar, Type = typeof(ZalrirenDateRangePickerCalendar))]
    [TemplatePart(Name = PartName_RightCalendar, Type = typeof(ZalrirenDateRangePickerCalendar))]
    public class ZalrirenDateRangePicker : DatePickerBase
    {
        private const string PartName_ButtonOk = "PART_ButtonOk";
        private const string PartName_ButtonClear = "PART_ButtonClear";
        private const string PartName_TextBox = "PART_TextBox";
        private const string PartName_Popup = "PART_Popup";
        private const string PartName_LeftCalendar = "PART_LeftCalendar";

        private const string PartName_RightCalendar = "PART_RightCalendar";

        private Button _buttonOk;
        private Button _buttonClear;
        private TextBox _textBox;
        private Popup _popup;
        private ZalrirenDateRangePickerCalendar _leftCalendar;
        private ZalrirenDateRangePickerCalendar _rightCalendar;
        /// <summary>
        /// The picked dates in click order, not sorted, so either may be the earlier one. Both null
        /// means no selection; only _first set means half a range.
        /// </summary>
        private DateTime? _first;
        private DateTime? _second;
        /// <summary>
        /// Raised while this class writes StartDate, EndDate or the text itself, so
        /// OnStartDateChanged and OnEndDateChanged do not treat those writes as new clicks.
        /// </summary>
        private bool IsUpdatingSelectionInternal;

        public static readonly DependencyProperty AllowRecent1MonthProperty =
            DependencyProperty.Register(nameof(AllowRecent1Month), typeof(bool),
                                        typeof(ZalrirenDateRangePicker), new PropertyMetadata(default(bool)));

        public bool AllowRecent1Month
        {
            get { return (bool)this.GetValue(AllowRecent1MonthProperty); }
            set { this.SetValue(AllowRecent1MonthProperty, value); }
        }

        public static readonly DependencyProperty AllowRecent7DaysProperty =
            DependencyProperty.Register(nameof(AllowRecent7Days), typeof(bool),
                                        typeof(ZalrirenDateRangePicker), new PropertyMetadata(default(bool)));
        public bool AllowRecent7Days
        {
            get { return (bool)this.GetValue(AllowRecent7DaysProperty); }
            set { this.SetValue(AllowRecent7DaysProperty, value); }
        }

        public static readonly DependencyProperty AllowRecent3DaysProperty =
            DependencyProperty.Register(nameof(AllowRecent3Days), typeof(bool),
                                        typeof(ZalrirenDateRangePicker), new PropertyMetadata(default(bool)));

        public bool AllowRecent3Days
        {
            get { return (bool)this.GetValue(AllowRecent3DaysProperty); }
            set { this.SetValue(AllowRecent3DaysProperty, value); }
        }

        public static readonly DependencyProperty AllowInComing1MonthProperty =
            DependencyProperty.Register(nameof(AllowInComing1Month), typeof(bool),
                                        typeof(ZalrirenDateRangePicker), new PropertyMetadata(default(bool)));

        public bool AllowInComing1Month
        {
            get { return (bool)this.GetValue(AllowInComing1MonthProperty); }
            set { this.SetValue(AllowInComing1MonthProperty, value); }
        }

        public static readonly DependencyProperty AllowInComing7DaysProperty =
            DependencyProperty.Register(nameof(AllowInComing7Days), typeof(bool),
                                        typeof(ZalrirenDateRangePicker), new PropertyMetadata(default(bool)));

        public bool AllowInComing7Days
        {
            get { return (bool)this.GetValue(AllowInComing7DaysProperty); }
            set { this.SetValue(AllowInComing7DaysProperty, value); }
        }
        public static readonly DependencyProperty AllowInComing3DaysProperty =
            DependencyProperty.Register(nameof(AllowInComing3Days), typeof(bool),
                                        typeof(ZalrirenDateRangePicker), new PropertyMetadata(default(bool)));

        public bool AllowInComing3Days
        {
            get { return (bool)this.GetValue(AllowInComing3DaysProperty); }
            set { this.SetValue(AllowInComing3DaysProperty, value); }
        }

        /// <summary>
        /// Holds the earlier end of a finished range, or the only date of a half range. A write
        /// from outside runs OnStartDateChanged, which feeds the value in as a click.
        /// </summary>
        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register(nameof(StartDate), typeof(DateTime?),
                                        typeof(ZalrirenDateRangePicker), new PropertyMetadata(null, StartDateChangedCallback));

        private static void StartDateChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ZalrirenDateRangePicker)d).OnStartDateChanged();
        }

        public DateTime? StartDate
        {
            get { return (DateTime?)this.GetValue(StartDateProperty); }
            set { this.SetValue(StartDateProperty, value); }
        }

        /// <summary>
        /// Holds the later end of a finished range. Like StartDate, an outside write is fed in as a
        /// click.
        /// </summary>
        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register(nameof(EndDate), typeof(DateTime?),
                                        typeof(ZalrirenDateRangePicker), new PropertyMetadata(null, EndDateChangedCallback));

        private static void EndDateChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ZalrirenDateRangePicker)d).OnEndDateChanged();
        }

        public DateTime? EndDate
        {
            get { return (DateTime?)this.GetValue(EndDateProperty); }
            set { this.SetValue(EndDateProperty, value); }
        }

        /// <summary>
        /// Copy of the text box content, refreshed whenever this class writes the box and when
        /// CoerceDateText runs.
        /// </summary>
        public static readonly DependencyProperty DateRangeTextProperty =
            DependencyProperty.Register(nameof(DateRangeText), typeof(string),
                                        typeof(ZalrirenDateRangePicker), new PropertyMetadata(default(string)));

        public string DateRangeText
        {
            get { return (string)this.GetValue(DateRangeTextProperty); }
            set { this.SetValue(DateRangeTextProperty, value); }
        }

        static ZalrirenDateRangePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenDateRangePicker), new FrameworkPropertyMetadata(typeof(ZalrirenDateRangePicker)));
        }

        /// <summary>
        /// Each command is bound on the control itself, so buttons inside its template that raise
        /// these commands reach the handlers below.
        /// </summary>
        public ZalrirenDateRangePicker()
        {
            this.CommandBindings.Add(new CommandBinding(DatePickerCommands.Ok, OkExecuted));
            this.CommandBindings.Add(new CommandBinding(DatePickerCommands.InComing1Month, InComing1MonthExecuted));
            this.CommandBindings.Add(new CommandBinding(DatePickerCommands.InComing7Days, InComing7DaysExecuted));
            this.CommandBindings.Add(new CommandBinding(DatePickerCommands.InComing3Days, InComing3DaysExecuted));
            this.CommandBindings.Add(new CommandBinding(DatePickerCommands.Recent1Month, Recent1MonthExecuted));
            this.CommandBindings.Add(new CommandBinding(DatePickerCommands.Recent7Days, Recent7DaysExecuted));
            this.CommandBindings.Add(new CommandBinding(DatePickerCommands.Recent3Days, Recent3DaysExecuted));
        }

        /// <summary>
        /// Only the two calendars and the popup are required. The buttons and text box may be
        /// missing, but without the text box NotifySelectedDateChanged ignores every click.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this._buttonOk = this.Template.FindName(PartName_ButtonOk, this) as Button;
            this._buttonClear = this.Template.FindName(PartName_ButtonClear, this) as Button;
            this._leftCalendar = Template.FindName(PartName_LeftCalendar, this) as ZalrirenDateRangePickerCalendar;
            this._rightCalendar = Template.FindName(PartName_RightCalendar, this) as ZalrirenDateRangePickerCalendar;
            this._textBox = Template.FindName(PartName_TextBox, this) as TextBox;
            this._popup = Template.FindName(PartName_Popup, this) as Popup;

            // A missing calendar or popup throws at once, because the handlers below use these
            // parts without null checks.
            if (_leftCalendar == null)
            {
                throw new Exception("Can not find the PART_LeftCalendar in the template of ZalrirenDateRangePicker");
            }

            if (_rightCalendar == null)
            {
                throw new Exception("Can not find the PART_RightCalendar in the template of ZalrirenDateRangePicker");
            }

            if (_popup == null)
            {
                throw new Exception("Can not find the PART_Popup in the template of ZalrirenDateRangePicker");
            }
            // Picker is set before any selection is pushed in, because each calendar forwards its
            // clicks straight to it.
            _leftCalendar.Picker = this;
            _leftCalendar.DisplayDateChanged += LeftCalendarOnDisplayDateChanged;
            UpdateBlackoutForCalendar(_leftCalendar);
            _rightCalendar.Picker = this;
            _rightCalendar.DisplayDateChanged += RightCalendarOnDisplayDateChanged;
            UpdateBlackoutForCalendar(_rightCalendar);
            // The right calendar opens one month ahead of the left.
            _rightCalendar.DisplayDate = DateTime.Today.AddMonths(1);
            // Existing StartDate and EndDate are pushed in as calendar selections, so a preset
            // range reaches NotifySelectedDateChanged as a first and then a second click.
            _leftCalendar.SelectedDate = StartDate;
            _rightCalendar.SelectedDate = EndDate;
            // Opening the popup redraws the stored selection, and closing it drops a half-finished
            // one.
            _popup.Opened += PopupOnOpened;
            _popup.Closed += PopupOnClosed;

        }

        /// <summary>
        /// Together with the handler below, this keeps the right calendar exactly one month after
        /// the left, whichever calendar the user pages.
        /// </summary>
        private void LeftCalendarOnDisplayDateChanged(object sender, CalendarDateChangedEventArgs e)
        {
            _rightCalendar.DisplayDate = _leftCalendar.DisplayDate.AddMonths(1);
        }

        private void RightCalendarOnDisplayDateChanged(object sender, CalendarDateChangedEventArgs e)
        {
            _leftCalendar.DisplayDate = _rightCalendar.DisplayDate.AddMonths(-1);
        }

        /// <summary>
        /// Each preset clears the picker and both calendars, then assigns left and right
        /// SelectedDate; these assignments arrive as the first and second click. Both ends are
        /// counted, so on the 10th this range runs from the 8th to the 10th.
        /// </summary>
        private void Recent3DaysExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ResetCalendarSelection();
            _leftCalendar.SelectedDate = DateTime.Today.AddDays(-2);
            _rightCalendar.SelectedDate = DateTime.Today;
            _popup.IsOpen = false;
        }

        private void Recent7DaysExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ResetCalendarSelection();
            _leftCalendar.SelectedDate = DateTime.Today.AddDays(-6);
            _rightCalendar.SelectedDate = DateTime.Today;
            _popup.IsOpen = false;
        }

        /// <summary>
        /// One month back plus one day: on the 15th this starts on the 16th of the previous month
        /// and ends today.
        /// </summary>
        private void Recent1MonthExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ResetCalendarSelection();
            _leftCalendar.SelectedDate = DateTime.Today.AddMonths(-1).AddDays(1);
            _rightCalendar.SelectedDate = DateTime.Today;
            _popup.IsOpen = false;
        }

        private void InComing3DaysExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ResetCalendarSelection();
            _leftCalendar.SelectedDate = DateTime.Today;
            _rightCalendar.SelectedDate = DateTime.Today.AddDays(2);
            _popup.IsOpen = false;
        }

        private void InComing7DaysExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ResetCalendarSelection();
            _leftCalendar.SelectedDate = DateTime.Today;
            _rightCalendar.SelectedDate = DateTime.Today.AddDays(6);
            _popup.IsOpen = false;
        }

        /// <summary>
        /// One month ahead minus one day: from the 15th this ends on the 14th of next month.
        /// </summary>
        private void InComing1MonthExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ResetCalendarSelection();
            _leftCalendar.SelectedDate = DateTime.Today;
            _rightCalendar.SelectedDate = DateTime.Today.AddMonths(1).AddDays(-1);
            _popup.IsOpen = false;
        }
        /// <summary>
        /// Clears the selection, the text and both properties before closing, so the close handler
        /// has no half range left to drop.
        /// </summary>
        protected override void ClearExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ClearSelection();
            _popup.IsOpen = false;
        }

        /// <summary>
        /// Only closes the popup; if just one date was picked, PopupOnClosed then discards it.
        /// </summary>
        private void OkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            _popup.IsOpen = false;
        }

        /// <summary>
        /// Clears the picker state and any date a calendar still holds, so the following
        /// SelectedDate assignments register as fresh changes. The null assignments themselves
        /// reach NotifySelectedDateChanged as null and are ignored there.
        /// </summary>
        private void ResetCalendarSelection()
        {
            ClearSelection();
            _leftCalendar.SelectedDate = null;
            _rightCalendar.SelectedDate = null;
        }


        /// <summary>
        /// Hover preview: draws the range from _first to the hovered date on both calendars without
        /// storing it. Nothing happens until a first date exists.
        /// </summary>
        internal void NotifySecondFakeDateChanged(DateTime date)
        {
            if (!_first.HasValue)
            {
                return;
            }
            _leftCalendar.UpdateFakeVisual(_first.Value, date);
            _rightCalendar.UpdateFakeVisual(_first.Value, date);
        }

        /// <summary>
        /// Takes each clicked date from either calendar. Click order, not which calendar sent it,
        /// decides whether the date becomes the first or the second end. A null date, sent when a
        /// calendar clears itself, is ignored, and so is every date that arrives before the
        /// template parts exist.
        /// </summary>
        internal void NotifySelectedDateChanged(DateTime? date)
        {
            if (_leftCalendar == null || _rightCalendar == null || _textBox == null)
            {
                return;
            }
            if (!date.HasValue)
            {
                return;
            }
            if (!_first.HasValue)
            {
                _first = date;
                OnFirstCompleted();
                return;
            }
            if (!_second.HasValue)
            {
                _second = date;
                OnSecondCompleted();
                return;
            }
            // A third click starts a new range with this date as its first end.
            ClearSelection();
            _first = date;
            _second = null;
            OnFirstCompleted();
        }

        /// <summary>
        /// Both calendars may have changed month while the popup was shut, so the stored ends are
        /// drawn again.
        /// </summary>
        private void PopupOnOpened(object sender, EventArgs e)
        {
            _leftCalendar.UpdateVisual(_first, _second);
            _rightCalendar.UpdateVisual(_first, _second);
        }

        private void PopupOnClosed(object sender, EventArgs e)
        {
            // Closing with only one end picked clears it, so StartDate is not left holding half a
            // range.
            if (!_first.HasValue || !_second.HasValue)
            {
                ClearSelection();
            }
        }

        /// <summary>
        /// Shows the single picked end on both calendars and in the text; UpdateText also writes it
        /// to StartDate.
        /// </summary>
        private void OnFirstCompleted()
        {
            if (!_first.HasValue)
            {
                return;
            }
            _leftCalendar.UpdateVisual(_first, null);
            _rightCalendar.UpdateVisual(_first, null);
            UpdateText(_first, null);
        }

        /// <summary>
        /// Both ends are known: the full range is drawn and stored, sorted, in StartDate and
        /// EndDate.
        /// </summary>
        private void OnSecondCompleted()
        {
            if (!_first.HasValue || !_second.HasValue)
            {
                return;
            }
            _leftCalendar.UpdateVisual(_first, _second);
            _rightCalendar.UpdateVisual(_first, _second);
            UpdateText(_first, _second);
        }

        /// <summary>
        /// The calendars may be null before the template is applied. The flag keeps the StartDate
        /// and EndDate writes from coming back here as clicks.
        /// </summary>
        private void ClearSelection()
        {
            IsUpdatingSelectionInternal = true;
            _leftCalendar?.UpdateVisual(null, null);
            _rightCalendar?.UpdateVisual(null, null);
            _first = null;
            _second = null;
            StartDate = null;
            EndDate = null;
            UpdateText(null, null);
            IsUpdatingSelectionInternal = false;
        }

        /// <summary>
        /// Three cases. With nothing picked, the text and both properties are emptied. With one
        /// end, the text reads that date, a dash and nothing after it, and only StartDate is set.
        /// With both ends, they are shown and stored earliest first. Dates are formatted with a new
        /// DateTimeFormatInfo, so names follow the invariant culture, not the current one.
        /// </summary>
        private void UpdateText(DateTime? first, DateTime? second)
        {
            IsUpdatingSelectionInternal = true;
            if (_textBox == null)
            {
                // The flag is lowered on every return path, including this early one.
                IsUpdatingSelectionInternal = false;
                return;
            }
            if (!first.HasValue && !second.HasValue)
            {
                UpdateText(string.Empty);
                StartDate = null;
                EndDate = null;
            }
            else if (!first.HasValue || !second.HasValue)
            {
                var text = first.HasValue ? first.Value.ToString(DateFormat, new DateTimeFormatInfo()) : null;
                var text2 = second.HasValue ? second.Value.ToString(DateFormat, new DateTimeFormatInfo()) : null;
                UpdateText(text + " - " + text2);
                StartDate = first;
            }
            else
            {
                // Sorting here means a second click on an earlier day still gives an ascending
                // range: picking the 20th and then the 12th shows and stores the 12th to the 20th.
                var min = DateHelper.Min(first.Value, second.Value);
                var max = DateHelper.Max(first.Value, second.Value);
                var text = min.ToString(DateFormat, new DateTimeFormatInfo()) + " - ";
                var text2 = max.ToString(DateFormat, new DateTimeFormatInfo());
                UpdateText(text + text2);
                StartDate = DateHelper.Min(first.Value, second.Value);
                EndDate = DateHelper.Max(first.Value, second.Value);
            }
            IsUpdatingSelectionInternal = false;
        }

        /// <summary>
        /// Writes through SetValue on the text box, then reads Text back, so DateRangeText matches
        /// what the box actually holds.
        /// </summary>
        private void UpdateText(string text)
        {
            _textBox.SetValue(TextBox.TextProperty, text);
            DateRangeText = _textBox.Text;
        }

        /// <summary>
        /// Treats the current text box content as typed text and rebuilds the selection from it.
        /// </summary>
        protected override void CoerceDateText()
        {
            DateRangeText = _textBox.Text;
            OnDateRangeTextChanged(_textBox.Text);
        }

        /// <summary>
        /// Text with no hyphen clears the whole selection, as does a side that fails to parse. The
        /// first group is greedy, so the text is split at its last hyphen.
        /// </summary>
        private void OnDateRangeTextChanged(string text)
        {
            var regex = new Regex(@"(.*)-(.*)");
            var match = regex.Match(text);
            if (!match.Success)
            {
                ClearSelection();
                return;
            }

            var s = match.Groups[1].Value;
            var s2 = match.Groups[2].Value;
            // Parsing tries the display format with invariant names first, as used for formatting,
            // and then falls back to the current culture.
            var success = (DateFormat != null && DateTime.TryParseExact(s, DateFormat, new DateTimeFormatInfo(), DateTimeStyles.AllowWhiteSpaces, out var date)) || DateTime.TryParse(s, out date);
            var success2 = (DateFormat != null && DateTime.TryParseExact(s2, DateFormat, new DateTimeFormatInfo(), DateTimeStyles.AllowWhiteSpaces, out var date2)) || DateTime.TryParse(s2, out date2);
            if (!success || !success2)
            {
                ClearSelection();
                return;
            }
            // The selection and both calendars are reset first, so each assignment acts as a
            // click: the first sets the start and the second completes the range.
            ResetCalendarSelection();
            _leftCalendar.SelectedDate = date;
            _rightCalendar.SelectedDate = date2;
        }

        /// <summary>
        /// An outside write to StartDate is fed in as a click. It becomes the first end if nothing
        /// is picked, the second if one end is, or it restarts the range if both are. Writes this
        /// class makes itself are skipped by the flag.
        /// </summary>
        private void OnStartDateChanged()
        {
            if (this.IsUpdatingSelectionInternal)
            {
                return;
            }
            NotifySelectedDateChanged(StartDate);
        }

        /// <summary>
        /// Same as for StartDate. A null value passes through to NotifySelectedDateChanged, which
        /// ignores it.
        /// </summary>
        private void OnEndDateChanged()
        {
            if (IsUpdatingSelectionInternal)
            {
                return;
            }
            NotifySelectedDateChanged(EndDate);
        }

        /// <summary>
        /// Blackout ranges are copied to both calendars. The null checks let such changes arrive
        /// before the template has created the calendars.
        /// </summary>
        protected override void OnBlackoutDatesAdded(IList newItems)
        {
            foreach (var range in newItems.OfType<CalendarDateRange>())
            {
                _leftCalendar?.BlackoutDates.Add(range);
                _rightCalendar?.BlackoutDates.Add(range);
            }
        }

        protected override void OnBlackoutDatesRemoved(IList oldItems)
        {
            foreach (var range in oldItems.OfType<CalendarDateRange>())
            {
                _leftCalendar?.BlackoutDates.Remove(range);
                _rightCalendar?.BlackoutDates.Remove(range);
            }
        }

        /// <summary>
        /// Clearing removes every blackout range from both calendars, including ranges not added
        /// through this picker.
        /// </summary>
        protected override void OnBlackoutDatesCleared()
        {
            _leftCalendar?.BlackoutDates.Clear();
            _rightCalendar?.BlackoutDates.Clear();
        }
    }
}
