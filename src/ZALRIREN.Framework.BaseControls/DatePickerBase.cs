/*
 * An abstract WPF control base for date pickers. It registers dependency properties for the
 * display format, focus behaviour, blackout rules, input styling and the calendar's display range.
 * When the template is applied, it resolves a toggle button, a text box and a popup, and fails if
 * any of them is missing. Subclasses plug in through virtual no-op hooks: changes to the blackout
 * collection go to the add, remove and clear hooks, the Clear command goes to ClearExecuted, and
 * the text box losing focus goes to CoerceDateText.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// These declared parts are required: OnApplyTemplate throws when a template lacks any of the
    /// three names or supplies the wrong type.
    /// </summary>
    [TemplatePart(
            Name = PART_BtnExpander,
            Type = typeof(ToggleButton)
        )]
    [TemplatePart(
            Name = PART_TextBox,
            Type = typeof(TextBox)
        )]
    [TemplatePart(
            Name = PART_Popup,
            Type = typeof(Popup)
        )]
    public abstract class DatePickerBase : Control
    {
        private const string PART_BtnExpander = "PART_BtnExpander";
        private const string PART_TextBox = "PART_TextBox";
        private const string PART_Popup = "PART_Popup";

        public static readonly DependencyProperty DateFormatProperty =
            DependencyProperty.Register(nameof(DateFormat), typeof(string), typeof(DatePickerBase), new PropertyMetadata("yyyy/MM/dd"));
        public static readonly DependencyProperty IsAutoMoveFocusToNextProperty =
            DependencyProperty.Register(nameof(IsAutoMoveFocusToNext), typeof(bool), typeof(DatePickerBase), new PropertyMetadata(true));
        /// <summary>
        /// When this or BlackoutUntilTomorrow is true, the BlackoutDates collection is ignored,
        /// both when filling a calendar and when forwarding collection changes.
        /// </summary>
        public static readonly DependencyProperty BlackoutUntilTodayProperty =
            DependencyProperty.Register(nameof(BlackoutUntilToday), typeof(bool), typeof(DatePickerBase), new PropertyMetadata(false));
        /// <summary>
        /// Takes precedence over BlackoutUntilToday in UpdateBlackoutForCalendar, because that
        /// branch is tested first.
        /// </summary>
        public static readonly DependencyProperty BlackoutUntilTomorrowProperty =
            DependencyProperty.Register(nameof(BlackoutUntilTomorrow), typeof(bool), typeof(DatePickerBase), new PropertyMetadata(false));
        public static readonly DependencyProperty InputStyleProperty =
            DependencyProperty.Register(nameof(InputStyle), typeof(Style), typeof(DatePickerBase), new PropertyMetadata(null));
        /// <summary>
        /// Shares the property with ZalrirenTextBox, so the same attached value and metadata apply
        /// to both owners, with false as the default here.
        /// </summary>
        public static readonly DependencyProperty IsClearButtonEnabledProperty =
            ZalrirenTextBox.IsClearButtonEnabledProperty.AddOwner(typeof(DatePickerBase), new PropertyMetadata(false));
        
        // Properties of Calendar
        public static readonly DependencyProperty DisplayDateStartProperty =
            Calendar.DisplayDateStartProperty.AddOwner(typeof(DatePickerBase), new PropertyMetadata(null));
        /// <summary>
        /// Shared with Calendar through AddOwner, with null as the default here, so the range end
        /// stays unbounded unless it is set.
        /// </summary>
        public static readonly DependencyProperty DisplayDateEndProperty =
            Calendar.DisplayDateEndProperty.AddOwner(typeof(DatePickerBase), new PropertyMetadata(null));
        /// <summary>
        /// No metadata is passed, so the owner keeps Calendar's existing metadata and default for
        /// this property.
        /// </summary>
        public static readonly DependencyProperty FirstDayOfWeekProperty =
            Calendar.FirstDayOfWeekProperty.AddOwner(typeof(DatePickerBase));
        
        /// <summary>
        /// The three template parts are null until OnApplyTemplate runs, so subclasses must not use
        /// them earlier.
        /// </summary>
        protected ToggleButton ExpanderButton;
        protected TextBox Input;
        protected Popup Popup;

        public string DateFormat
        {
            get => (string)GetValue(DateFormatProperty);
            set => SetValue(DateFormatProperty, value);
        }

        public bool IsAutoMoveFocusToNext
        {
            get => (bool)GetValue(IsAutoMoveFocusToNextProperty);
            set => SetValue(IsAutoMoveFocusToNextProperty, value);
        }

        public bool BlackoutUntilToday
        {
            get => (bool)GetValue(BlackoutUntilTodayProperty);
            set => SetValue(BlackoutUntilTodayProperty, value);
        }

        public bool BlackoutUntilTomorrow
        {
            get => (bool)GetValue(BlackoutUntilTomorrowProperty);
            set => SetValue(BlackoutUntilTomorrowProperty, value);
        }

        public Style InputStyle
        {
            get => (Style)GetValue(InputStyleProperty);
            set => SetValue(InputStyleProperty, value);
        }

        public bool IsClearButtonEnabled
        {
            get => (bool) GetValue(IsClearButtonEnabledProperty);
            set => SetValue(IsClearButtonEnabledProperty, value);
        }
        
        public DateTime? DisplayDateStart
        {
            get => (DateTime?)GetValue(DisplayDateStartProperty);
            set => SetValue(DisplayDateStartProperty, value);
        }

        public DateTime? DisplayDateEnd
        {
            get => (DateTime?)GetValue(DisplayDateEndProperty);
            set => SetValue(DisplayDateEndProperty, value);
        }

        public DayOfWeek FirstDayOfWeek
        {
            get => (DayOfWeek) GetValue(FirstDayOfWeekProperty);
            set => SetValue(FirstDayOfWeekProperty, value);
        }

        /// <summary>
        /// 禁用日期稍后计算，使用之前可以添加
        /// </summary>
        public ObservableCollection<CalendarDateRange> BlackoutDates { get; } = new ObservableCollection<CalendarDateRange>();

        /// <summary>
        /// The binding lets DatePickerCommands.Clear, when raised on or routed through this
        /// control, reach the overridable ClearExecuted.
        /// </summary>
        protected DatePickerBase()
        {
            CommandBindings.Add(new CommandBinding(
                DatePickerCommands.Clear,
                ClearExecuted));

            // The subscription lives as long as the control, because the collection is created
            // with it and cannot be replaced.
            BlackoutDates.CollectionChanged += BlackoutDatesOnCollectionChanged;
        }

        /// <summary>
        /// Translates each collection change into the matching virtual hook, unless one of the
        /// fixed blackout modes makes the collection irrelevant.
        /// </summary>
        private void BlackoutDatesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //非过期日期禁用
            if (BlackoutUntilToday || BlackoutUntilTomorrow)
                return;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    OnBlackoutDatesAdded(e.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    OnBlackoutDatesRemoved(e.OldItems);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // A replacement is split into a remove followed by an add, so overrides need
                    // only those two hooks to stay in step.
                    OnBlackoutDatesRemoved(e.OldItems);
                    OnBlackoutDatesAdded(e.NewItems);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset carries no OldItems, so it goes to a separate hook instead of the
                    // remove hook.
                    OnBlackoutDatesCleared();
                    break;
                // Reordering does not change which dates are blocked, so nothing is forwarded.
                case NotifyCollectionChangedAction.Move:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected virtual void OnBlackoutDatesCleared()
        {
            //NOP
        }

        protected virtual void OnBlackoutDatesAdded(IList newItems)
        {
            //NOP
        }

        protected virtual void OnBlackoutDatesRemoved(IList oldItems)
        {
            //NOP
        }

        /// <summary>
        /// Adds ranges to the calendar without clearing what is already there. With
        /// BlackoutUntilTomorrow, every past day and today are blocked, so tomorrow is the first
        /// selectable day. With BlackoutUntilToday, only past days are blocked and today stays
        /// selectable. Otherwise each range in BlackoutDates is copied as it is.
        /// </summary>
        protected void UpdateBlackoutForCalendar(Calendar calendar)
        {
            if (BlackoutUntilTomorrow)
            {
                calendar.BlackoutDates.AddDatesInPast();
                calendar.BlackoutDates.Add(new CalendarDateRange(DateTime.Today));
            }
            else if (BlackoutUntilToday)
            {
                calendar.BlackoutDates.AddDatesInPast();
            }
            else
            {
                foreach (var date in BlackoutDates)
                {
                    calendar.BlackoutDates.Add(date);
                }
            }
        }

        protected virtual void ClearExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            //NOP
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The parts are looked up by name in the applied template with this control as the
            // templated parent.
            ExpanderButton = Template.FindName(PART_BtnExpander, this) as ToggleButton;
            if (ExpanderButton == null)
                throw new Exception("Can not find the PART_BtnExpander in the template of ZalrirenDatePicker");
            Input = Template.FindName(PART_TextBox, this) as TextBox;
            if (Input == null)
                throw new Exception("Can not find the PART_TextBox in the template of ZalrirenDatePicker");
            // The handler is attached to whichever text box the current template supplies, so a
            // new template wires up its own text box.
            Input.IsKeyboardFocusedChanged += InputOnIsKeyboardFocusedChanged;
            Popup = Template.FindName(PART_Popup, this) as Popup;
            if (Popup == null)
                throw new Exception("Can not find the PART_Popup in the template of ZalrirenDatePicker");
        }

        /// <summary>
        /// Reads Input directly, so it relies on OnApplyTemplate having resolved the text box that
        /// raised the event.
        /// </summary>
        protected virtual void InputOnIsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Input.IsKeyboardFocused)
            {
                // Selecting through the dispatcher waits until the current input handling
                // finishes. That way the caret placement from the click that gave focus does not
                // undo the selection.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    Input.SelectAll();
                }));
            }
            else
            {
                // Leaving the text box gives subclasses a chance to reparse or normalise whatever
                // text was typed.
                CoerceDateText();
            }
        }

        protected virtual void CoerceDateText()
        {
            //NOP
        }
    }
}
