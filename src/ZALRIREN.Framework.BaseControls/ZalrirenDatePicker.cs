/*
 * Keeps three things in step: the SelectedDate property, the text of Input and the template's
 * calendar. A new SelectedDate rewrites the text in DateFormat and moves the calendar. A pick in
 * the calendar sets SelectedDate and closes the popup. Typed text is parsed in CoerceDateText, and
 * the text is then rewritten from the resulting date. Blackout ranges handed over by the base
 * class are copied into the calendar, which also uses them to reject typed dates.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Single date picker: a text box in DateFormat and a calendar in the popup. Typed text is
    /// taken on losing focus; text that is no selectable date brings the selected date back.
    /// </summary>
    [TemplatePart(Name = PART_Calendar, Type = typeof(ZalrirenCalendar))]
    public class ZalrirenDatePicker : DatePickerBase
    {
        private const string PART_Calendar = "PART_Calendar";

        /// <summary>
        /// Reuses Calendar's SelectedDate property and binds two-way by default; every change is
        /// pushed into the text and the calendar.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty =
            System.Windows.Controls.Calendar.SelectedDateProperty.AddOwner(typeof(ZalrirenDatePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((ZalrirenDatePicker)d).OnSelectedDateChanged()));

        public static readonly DependencyProperty ErrorTemplateProperty = Validation.ErrorTemplateProperty;

        private ZalrirenCalendar _calendar;

        static ZalrirenDatePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenDatePicker), new FrameworkPropertyMetadata(typeof(ZalrirenDatePicker)));
        }

        public DateTime? SelectedDate
        {
            get { return (DateTime?)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            // Detaches from the previous template's calendar so that a re-applied template leaves
            // no handler on it.
            if (_calendar != null)
            {
                _calendar.SelectedDatesChanged -= CalendarOnSelectedDatesChanged;
            }
            base.OnApplyTemplate();
            _calendar = Template.FindName(PART_Calendar, this) as ZalrirenCalendar;
            if (_calendar == null)
                throw new Exception("Can not find the PART_Calendar in the template of ZalrirenDatePicker");
            // Blackouts and the current date reach the new calendar before the handler is
            // attached, so setting its date here is not taken as a user pick.
            UpdateBlackoutForCalendar(_calendar);
            OnSelectedDateChanged();
            _calendar.SelectedDatesChanged += CalendarOnSelectedDatesChanged;
        }

        private void CalendarOnSelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early when OnSelectedDateChanged set the calendar's date itself; only a real
            // pick closes the popup and moves focus.
            if (_calendar.SelectedDate == SelectedDate) return;
            SelectedDate = _calendar.SelectedDate;
            Popup.IsOpen = false;
            if (IsAutoMoveFocusToNext)
            {
                Input.Focus();
                Input.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void OnSelectedDateChanged()
        {
            // Before the template is applied there is no input; OnApplyTemplate calls this method
            // again once there is.
            if (Input == null) return;
            // A new DateTimeFormatInfo carries invariant format data, so the written text does not
            // follow the current culture.
            Input.Text = SelectedDate?.ToString(DateFormat, new DateTimeFormatInfo()) ?? string.Empty;
            _calendar.SelectedDate = SelectedDate;
            _calendar.DisplayDate = SelectedDate ?? DateTime.Today;
        }

        protected override void CoerceDateText()
        {
            var text = Input.Text?.Trim();
            if (string.IsNullOrEmpty(text))
            {
                SelectedDate = null;
            }
            else if ((DateTime.TryParseExact(text, DateFormat, new DateTimeFormatInfo(), DateTimeStyles.None, out var date)
                      || DateTime.TryParse(text, out date))
                     && !_calendar.BlackoutDates.Contains(date.Date))
            {
                SelectedDate = date.Date;
            }
            // Rewriting the text from SelectedDate replaces rejected or unparsable input with the
            // date that was kept.
            OnSelectedDateChanged();
        }

        protected override void ClearExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedDate = null;
            Popup.IsOpen = false;
        }

        protected override void OnBlackoutDatesAdded(IList newItems)
        {
            foreach (var range in newItems.OfType<CalendarDateRange>())
            {
                _calendar?.BlackoutDates.Add(range);
            }
        }

        protected override void OnBlackoutDatesRemoved(IList oldItems)
        {
            foreach (var range in oldItems.OfType<CalendarDateRange>())
            {
                _calendar?.BlackoutDates.Remove(range);
            }
        }

        protected override void OnBlackoutDatesCleared()
        {
            _calendar?.BlackoutDates.Clear();
        }
    }
}
