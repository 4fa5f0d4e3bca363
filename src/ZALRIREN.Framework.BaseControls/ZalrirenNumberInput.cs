/*
 * Numeric WPF text box that keeps a nullable double, DisplayValue, and its Text in step while
 * rejecting non-numeric typing. At initialization the caller's Value Binding is attached to
 * DisplayValue, with Unit as its converter when the binding has none; DisplayValue changes are
 * written into Text, and Text changes are parsed back into DisplayValue. Typed text passes a
 * coerce step that strips separators, limits integer and fraction lengths, pads or cuts to
 * Precision and warns about out-of-range numbers. Focus decides the look: bare digits while
 * focused, clamped, grouped and formatted otherwise. One _isUpdating flag keeps these paths from
 * triggering each other.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// HSFC数值输入框
    /// </summary>
    public class ZalrirenNumberInput : ZalrirenTextBox
    {
        #region Predefined Char, String

        private const char CommaChar = ',';
        private const char WhitespaceChar = ' ';
        private const char MinusChar = '-';
        private const char DotChar = '.';
        private const string Comma = ",";
        private const string Whitespace = " ";
        private const string SpacedComma = ", ";
        private const string Tab = "\t";
        private const string Dot = ".";
        private const string Minus = "-";
        /// <summary>
        /// 无控制
        /// </summary>
        public const int NotControl = -1;
        /// <summary>
        /// Upper bound applied by the coerce methods to MaxLengthOfIntegerPart,
        /// MaxLengthOfFractionPart and Precision; NotControl (-1) is the lower bound and means no
        /// limit.
        /// </summary>
        public const int MaxLengthOfPart = 28;
        #endregion

        #region Dependency properties

        /// <summary>
        /// 单位
        /// <para>默认：<see langword="null"/>（eg.万元、%）</para>
        /// <para>集成者按需自定义Unit（参考<see cref="ZalrirenNumberInputUnit"/>）</para>
        /// </summary>
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(ZalrirenNumberInputUnit), typeof(ZalrirenNumberInput), new PropertyMetadata(null));

        /// <summary>
        /// 允许使用'-'；
        /// <para>默认：true</para>
        /// </summary>
        public static readonly DependencyProperty AllowMinusProperty = DependencyProperty.Register("AllowMinus", typeof(bool), typeof(ZalrirenNumberInput), new PropertyMetadata(true));

        /// <summary>
        /// 允许小数；
        /// <para>默认：true</para>
        /// </summary>
        public static readonly DependencyProperty AllowFractionProperty = DependencyProperty.Register("AllowFraction", typeof(bool), typeof(ZalrirenNumberInput), new PropertyMetadata(true, AllowFractionChangedCallback));

        /// <summary>
        /// 允许千分位；
        /// <para>默认：false</para>
        /// </summary>
        public static readonly DependencyProperty AllowSeparatorProperty = DependencyProperty.Register("AllowSeparator", typeof(bool), typeof(ZalrirenNumberInput), new PropertyMetadata(false));

        /// <summary>
        /// 允许量级提示
        /// <para>默认：false</para>
        /// </summary>
        public static readonly DependencyProperty AllowMagnitudeProperty = DependencyProperty.Register("AllowMagnitude", typeof(bool), typeof(ZalrirenNumberInput), new PropertyMetadata(false));

        /// <summary>
        /// 展示值
        /// <para>默认：<see langword="null"/></para>
        /// </summary>
        public static readonly DependencyProperty DisplayValueProperty = DependencyProperty.Register("DisplayValue", typeof(double?), typeof(ZalrirenNumberInput), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, DisplayValueChangedCallback, null, true, UpdateSourceTrigger.LostFocus));

        /// <summary>
        /// 整数位最大长度，小于0表示不控制；
        /// <para>默认：<see cref="MaxLengthOfPart"/></para>
        /// </summary>
        public static readonly DependencyProperty MaxLengthOfIntegerPartProperty = DependencyProperty.Register("MaxLengthOfIntegerPart", typeof(int), typeof(ZalrirenNumberInput), new PropertyMetadata(MaxLengthOfPart, MaxLengthOfIntegerPartChangedCallback, MaxLengthOfIntegerPartCoerceValueCallback));

        /// <summary>
        /// 小数位最大长度，小于0表示不控制；
        /// <para>默认：<see cref="NotControl"/></para>
        /// </summary>
        public static readonly DependencyProperty MaxLengthOfFractionPartProperty = DependencyProperty.Register("MaxLengthOfFractionPart", typeof(int), typeof(ZalrirenNumberInput), new PropertyMetadata(NotControl, MaxLengthOfFractionPartChangedCallback, MaxLengthOfFractionPartCoerceValueCallback));

        /// <summary>
        /// 小数位精度，小于0表示不控制；
        /// <para>默认：2</para>
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty = DependencyProperty.Register("Precision", typeof(int), typeof(ZalrirenNumberInput), new PropertyMetadata(2, PrecisionChangedCallback, PrecisionCoerceValueCallback));

        /// <summary>
        /// 单位颜色画刷
        /// </summary>
        public static readonly DependencyProperty UnitTextForegroundProperty = DependencyProperty.Register("UnitTextForeground", typeof(Brush), typeof(ZalrirenNumberInput), new PropertyMetadata(null));

        /// <summary>
        /// 最大值
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(ZalrirenNumberInput), new PropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// 最小值
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(ZalrirenNumberInput), new PropertyMetadata(double.NegativeInfinity));

        /// <summary>
        /// 量级提示位置
        /// </summary>
        public static readonly DependencyProperty MagnitudeLocationProperty = DependencyProperty.Register("MagnitudeLocation", typeof(BubbleLocation), typeof(ZalrirenNumberInput), new PropertyMetadata(BubbleLocation.Bottom));

        /// <summary>
        /// 量级提示背景画刷
        /// </summary>
        public static readonly DependencyProperty MagnitudeBackgroundProperty = DependencyProperty.Register("MagnitudeBackground", typeof(Brush), typeof(ZalrirenNumberInput), new PropertyMetadata(null));

        #endregion

        #region Dependency property Properties

        /// <summary>
        /// Read once in OnInitialized as the Value binding's converter when that binding has none,
        /// and again when the magnitude bubble is first built; the copy path reads it on every
        /// Ctrl+C.
        /// </summary>
        public ZalrirenNumberInputUnit Unit
        {
            get { return (ZalrirenNumberInputUnit)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }

        /// <summary>
        /// Checked only in IsValid, so any text containing '-' is rejected as it is typed.
        /// </summary>
        public bool AllowMinus
        {
            get { return (bool)GetValue(AllowMinusProperty); }
            set { SetValue(AllowMinusProperty, value); }
        }

        /// <summary>
        /// Turning it off sets Precision to 0 and makes IsValid reject any '.'.
        /// </summary>
        public bool AllowFraction
        {
            get { return (bool)GetValue(AllowFractionProperty); }
            set { SetValue(AllowFractionProperty, value); }
        }

        /// <summary>
        /// The number in display units, with Text as its string form. Direct bindings to it are
        /// rejected at initialization; it receives the Value binding instead, and as registered it
        /// binds two-way by default with LostFocus as the default update trigger.
        /// </summary>
        public double? DisplayValue
        {
            get { return (double?)GetValue(DisplayValueProperty); }
            set { SetValue(DisplayValueProperty, value); }
        }

        /// <summary>
        /// Used only when the text is formatted outside focus; focused text is always shown without
        /// separators.
        /// </summary>
        public bool AllowSeparator
        {
            get { return (bool)GetValue(AllowSeparatorProperty); }
            set { SetValue(AllowSeparatorProperty, value); }
        }

        /// <summary>
        /// Checked each time focus arrives; focus loss hides the bubble either way.
        /// </summary>
        public bool AllowMagnitude
        {
            get { return (bool)GetValue(AllowMagnitudeProperty); }
            set { SetValue(AllowMagnitudeProperty, value); }
        }

        /// <summary>
        /// Counts digits after any leading zeros; coerced into -1..28, with 0 raised to 1.
        /// </summary>
        public int MaxLengthOfIntegerPart
        {
            get { return (int)GetValue(MaxLengthOfIntegerPartProperty); }
            set { SetValue(MaxLengthOfIntegerPartProperty, value); }
        }

        /// <summary>
        /// Coerced into -1..28 and then raised to Precision when smaller, so truncation by
        /// ControlLength never cuts below the digits ControlPrecision pads to.
        /// </summary>
        public int MaxLengthOfFractionPart
        {
            get { return (int)GetValue(MaxLengthOfFractionPartProperty); }
            set { SetValue(MaxLengthOfFractionPartProperty, value); }
        }

        /// <summary>
        /// Forced to 0 while AllowFraction is false; -1 leaves the fraction untouched by
        /// ControlPrecision.
        /// </summary>
        public int Precision
        {
            get { return (int)GetValue(PrecisionProperty); }
            set { SetValue(PrecisionProperty, value); }
        }

        public Brush UnitTextForeground
        {
            get { return (Brush)GetValue(UnitTextForegroundProperty); }
            set { SetValue(UnitTextForegroundProperty, value); }
        }

        /// <summary>
        /// Like MinValue, only flagged in the error bubble while typing; the text and DisplayValue
        /// are clamped to it when keyboard focus is lost.
        /// </summary>
        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public BubbleLocation MagnitudeLocation
        {
            get { return (BubbleLocation)GetValue(MagnitudeLocationProperty); }
            set { SetValue(MagnitudeLocationProperty, value); }
        }

        public Brush MagnitudeBackground
        {
            get { return (Brush)GetValue(MagnitudeBackgroundProperty); }
            set { SetValue(MagnitudeBackgroundProperty, value); }
        }

        #endregion

        #region Dependency property CallBacks

        /// <summary>
        /// Callback of AllowFraction's changed. 
        /// </summary>
        private static void AllowFractionChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ZalrirenNumberInput)?.OnAllowFractionChangedCallback();
        }

        /// <summary>
        /// Callback of Precision's CoerceValue. 
        /// </summary>
        private static object PrecisionCoerceValueCallback(DependencyObject d, object baseValue)
        {
            ZalrirenNumberInput self = d as ZalrirenNumberInput;
            return self?.CoercePrecision((int)baseValue);
        }

        /// <summary>
        /// Callback of Precision's changed. 
        /// </summary>
        private static void PrecisionChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZalrirenNumberInput self = d as ZalrirenNumberInput;
            self?.OnPrecisionChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Callback of DisplayValue's changed. 
        /// </summary>
        private static void DisplayValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ZalrirenNumberInput)?.OnDisplayValueChanged((double?)e.OldValue, (double?)e.NewValue);
        }

        /// <summary>
        /// Callback of MaxLengthOfIntegerPart's CoerceValue. 
        /// </summary>
        private static object MaxLengthOfIntegerPartCoerceValueCallback(DependencyObject d, object baseValue)
        {
            return CoerceMaxLengthOfIntegerPart((int)baseValue);
        }

        /// <summary>
        /// Callback of MaxLengthOfIntegerPart's changed.
        /// </summary>
        private static void MaxLengthOfIntegerPartChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OnMaxLengthOfIntegerPartChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Callback of MaxLengthOfFractionPart's CoerceValue. 
        /// </summary>
        private static object MaxLengthOfFractionPartCoerceValueCallback(DependencyObject d, object baseValue)
        {
            ZalrirenNumberInput self = d as ZalrirenNumberInput;
            return self?.CoerceMaxLengthOfFractionPart((int)baseValue);
        }

        /// <summary>
        /// Callback of MaxLengthOfFractionPart's changed.
        /// </summary>
        private static void MaxLengthOfFractionPartChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ZalrirenNumberInput)?.OnMaxLengthOfFractionPartChanged((int)e.OldValue, (int)e.NewValue);
        }

        #endregion

        #region override attached dependency properties callbacks

        /// <summary>
        /// Callback of Text's CoerceValue. 
        /// </summary>
        private static object TextCoerceValueCallback(DependencyObject d, object baseValue)
        {
            ZalrirenNumberInput self = d as ZalrirenNumberInput;
            return self?.CoerceText(baseValue);
        }

        /// <summary>
        /// Callback of Text's changed. 
        /// </summary>
        private static void TextChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ZalrirenNumberInput)?.OnTextChangedCore(e);
        }

        #endregion

        #region Properties

        /// <summary>
        /// 数字
        /// </summary>
        [Localizability(LocalizationCategory.None, Readability = Readability.Unreadable)]
        public Binding Value
        {
            // Holds a plain Binding object, not a dependency property value; it has to be assigned
            // before OnInitialized, where PrepareUnitWhenInitialized attaches it to DisplayValue.
            get
            {
                // VerifyAccess throws when called from a thread other than the one that owns the
                // control.
                VerifyAccess();
                return _binding;
            }
            set
            {
                VerifyAccess();
                _binding = value;
            }
        }
        #endregion

        #region Static

        static ZalrirenNumberInput()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenNumberInput), new FrameworkPropertyMetadata(typeof(ZalrirenNumberInput)));

            #region override attached dependency properties callbacks

            // Routes every Text write through TextCoerceValueCallback and TextChangedCallback; the
            // default Text becomes null, which Purify and the formatters treat as empty.
            TextProperty.OverrideMetadata(typeof(ZalrirenNumberInput), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, TextChangedCallback, TextCoerceValueCallback));
            #endregion

        }

        /// <summary>
        /// 缺省构造
        /// </summary>
        public ZalrirenNumberInput()
        {
            #region Init default properties

            //Input method off
            InputMethod.SetIsInputMethodEnabled(this, false);
            //Menu off
            ContextMenu = null;
            #endregion

        }
        #endregion

        #region Protected overrides

        /// <inheritdoc />
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Runs after base initialization, so Unit and Value set in XAML are already assigned;
            // it throws when the bindings are set up wrongly.
            PrepareUnitWhenInitialized();
        }

        /// <inheritdoc />
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The three handlers react to different keys, so at most one of them acts per key
            // press; each may mark the event handled before the base handler runs.
            SetCopyDataOnPreviewKey(e);

            FixCaretIndexOnPreviewKeyOfBack(e);

            FixCaretIndexOnPreviewKeyOfDelete(e);

            base.OnPreviewKeyDown(e);
        }

        /// <inheritdoc />
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // Marking the event handled keeps any context menu from opening, in line with the
            // ContextMenu cleared in the constructor.
            e.Handled = true;
        }

        /// <inheritdoc />
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Order matters: ControlRange inside may move DisplayValue to MinValue or MaxValue
            // before the formatted text is written.
            DisplayFormatValueTextOnLostKeyboardFocus();

            HideMagnitude();

            base.OnLostKeyboardFocus(e);
        }

        /// <inheritdoc />
        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Uses the preview event so the bare text is in place before the base TextBox handles
            // the focus.
            DisplayPureValueTextOnGotKeyboardFocus();

            ShowMagnitude();

            base.OnPreviewGotKeyboardFocus(e);
        }

        #endregion

        #region Update

        /// <summary>
        /// Re-entrancy guard shared by every path between Text and DisplayValue: while one path
        /// writes, a Text or DisplayValue change it causes sees BeginUpdate return false and is
        /// ignored.
        /// </summary>
        private bool _isUpdating = false;

        private bool _isUpdatingDisplayToValue = false;

        private bool _isUpdatingValueToDisplay = false;

        /// <summary>
        /// Set only inside UpdateTextWithoutCoercing, so CoerceText lets formatted text with its
        /// spaced commas through unchanged instead of purifying it.
        /// </summary>
        private bool _isUpdatingTextWithoutCoercing = false;

        /// <summary>
        /// 开始更新周期（禁止重入）
        /// </summary>
        /// <returns>是否可更新，即周期内首次更新</returns>
        private bool BeginUpdate()
        {
            if (_isUpdating)
            {
                return false;
            }
            _isUpdating = true;
            return true;
        }

        /// <summary>
        /// 结束更新周期
        /// </summary>
        private void EndUpdate()
        {
            _isUpdating = false;
        }

        /// <summary>
        /// 展示值发生更改时
        /// </summary>
        /// <param name="oldValue">旧值</param>
        /// <param name="newValue">新值</param>
        private void OnDisplayValueChanged(double? oldValue, double? newValue)
        {
            // Returns at once when the change comes from OnTextChangedCore or from ControlRange
            // during focus loss, so the text being edited is not overwritten.
            if (!BeginUpdate())
            {
                return;
            }
            try
            {
                _isUpdatingValueToDisplay = true;

                // Invariant culture keeps '.' as the decimal separator, matching how Purify and
                // ParseTokens read the text; null becomes empty text.
                string valueText = newValue?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;

                // This write goes through CoerceText (lengths, precision, range bubble); its
                // change callback is ignored because the update cycle is already open.
                Text = valueText;

                //失去焦点时执行千分位，小数精度格式，获得焦点时只显示Precise
                if (!IsKeyboardFocusWithin)
                {
                    // Example with AllowSeparator true, Precision 2 and a culture that groups with
                    // commas: 1234.5 gives "1234.5", Display gives "1, 234.5" and
                    // DisplayFormatTextValue gives "1, 234.50".
                    valueText = Display(Text, AllowSeparator);
                    valueText = DisplayFormatTextValue(valueText, Precision);
                }
                // Written without coercing because CoerceText would purify the spaced commas away;
                // while focused, the raw invariant string is written here in place of the coerced
                // one.
                UpdateTextWithoutCoercing(valueText);//DisplayValue->Text TextBox's Value
                _isUpdatingValueToDisplay = false;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// 展示文本发生更改时
        /// </summary>
        private void OnTextChangedCore(DependencyPropertyChangedEventArgs e)
        {
            // Skips Text changes made by the control's own update paths, so only user edits and
            // outside Text writes are parsed into DisplayValue.
            if (!BeginUpdate())
            {
                return;
            }
            try
            {
                _isUpdatingDisplayToValue = true;

                UpdateValue(e.NewValue as string);//TextBox's Value or Value

                _isUpdatingDisplayToValue = false;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// 更新绑定值
        /// </summary>
        /// <param name="newValueText"></param>
        private void UpdateValue(string newValueText)
        {
            // Text like "1, 234.50" purifies to "1234.50" and parses to 1234.5; partial input such
            // as "", "-" or "." fails to parse and sets DisplayValue to null.
            string alteredValueText = Purify(newValueText);
            double? alteredValue = null;
            if (double.TryParse(alteredValueText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double result))
            {
                alteredValue = result;
            }
            // SetCurrentValue keeps the Value binding on DisplayValue in place instead of
            // replacing it with a local value.
            SetCurrentValue(DisplayValueProperty, alteredValue);
        }

        private object CoerceText(object baseValue)
        {
            if (_isUpdatingTextWithoutCoercing)
            {
                return baseValue;
            }
            string valueText = (string)baseValue;
            // A write of the string already shown is accepted as is, without purifying or range
            // checks.
            if (valueText == Text)// not change when actively update
            {
                return valueText;
            }
            // Commas, spaces and tabs are dropped before checking, so pasted or formatted text is
            // judged as bare digits.
            string baseValueText = Purify(valueText);
            if (IsValid(baseValueText))// If the value is invalid, return the original text
            {
                try
                {
                    // Order: limit integer and fraction lengths, then pad or cut the fraction to
                    // Precision, then compare the result with the range. The range is only
                    // reported here; clamping waits for focus loss.
                    baseValueText = ControlLength(baseValueText);
                    baseValueText = ControlPrecision(baseValueText, Precision);
                    int checkResult = CoerceValueForRange(baseValueText);
                    if (checkResult > 0)
                    {
                        ShowBubble($"超过最大值 {MaxValue}");
                    }
                    else if (checkResult < 0)
                    {
                        ShowBubble($"低于最小值 {MinValue}");
                    }
                    else
                    {
                        HideBubble();
                    }
                    return baseValueText;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    Trace.WriteLine("值文本展示失败");
                }
            }
            // Reached when the text fails IsValid or a step above throws; returning the current
            // Text rejects the edit, so typing a letter leaves the text unchanged.
            Trace.WriteLine("值文本不合法，展示原值");
            return Text;

        }

        private static string Purify(string originalText)
        {
            if (originalText == null)
            {
                return string.Empty;
            }
            // Removes commas, spaces and tabs anywhere in the text, so "1, 234.5" becomes
            // "1234.5".
            return originalText.Replace(Comma, string.Empty).Replace(Whitespace, string.Empty).Replace(Tab, string.Empty).Trim();
        }

        private bool IsValid(string valueText)
        {
            // A forbidden minus or dot, or any exponent letter, rejects the text before any
            // parsing is tried.
            if (!AllowMinus && valueText.Contains(Minus))
            {
                return false;
            }
            if (!AllowFraction && valueText.Contains(Dot))
            {
                return false;
            }
            if (valueText.Contains("e") || valueText.Contains("E"))
            {
                return false;
            }
            // Besides full numbers, the partial forms "", ".", "-" and "-." pass, so a number can
            // be typed one character at a time.
            return double.TryParse(valueText, out _)
                || string.IsNullOrEmpty(valueText)
                || valueText == Dot
                || valueText == Minus || valueText == Minus + Dot;

        }

        /// <summary>
        /// 聚焦时显示纯文本（eg. 1,234.567】 -> 1234.567】
        /// </summary>
        private void DisplayPureValueTextOnGotKeyboardFocus()
        {
            if (!BeginUpdate())
            {
                return;
            }
            try
            {
                // Example: "1, 234.50" becomes "1234.50". The write still passes CoerceText, but
                // the cycle is open, so DisplayValue is not parsed again.
                Text = DisplayPureTextValue(Text);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// 显示纯文本（eg. 1,234.567】 -> 1234.567】
        /// </summary>
        private static string DisplayPureTextValue(string displayText)
        {
            return Purify(displayText);
        }

        /// <summary>
        /// 失去焦点时显示格式化数值
        /// </summary>
        private void DisplayFormatValueTextOnLostKeyboardFocus()
        {
            if (!BeginUpdate())
            {
                return;
            }
            try
            {
                // ControlRange may set DisplayValue to the bound it clamps to; inside this cycle
                // that change does not rewrite Text, so the returned string is formatted and
                // written here.
                string valueText = ControlRange(Text);
                // Any out-of-range warning no longer applies once the text has been clamped.
                HideBubble();
                valueText = Display(valueText, AllowSeparator);
                valueText = DisplayFormatTextValue(valueText, Precision);
                UpdateTextWithoutCoercing(valueText);
            }
            finally
            {
                EndUpdate();
            }
        }

        private void UpdateTextWithoutCoercing(string text)
        {
            _isUpdatingTextWithoutCoercing = true;
            SetCurrentValue(TextProperty, text);
            _isUpdatingTextWithoutCoercing = false;
        }

        /// <summary>
        /// 显示（eg. 1,234.567】）
        /// </summary>
        private static string Display(string valueText, bool allowSeparator)// string -> string
        {
            // Null or empty text, and any text when grouping is off, is returned unchanged.
            if (string.IsNullOrEmpty(valueText))
            {
                return valueText;
            }
            if (!allowSeparator)
            {
                return valueText;
            }
            // Only the integer part is grouped; the sign, dot and fraction are joined back as they
            // came.
            ParseTokens(valueText, out string minusPart, out string integerPart, out string dotPart, out string fractionPart);
            string integerDisplayText = DisplayInteger(integerPart);
            string fractionDisplayText = DisplayFraction(fractionPart);
            return minusPart + integerDisplayText + dotPart + fractionDisplayText;
        }

        private static string DisplayInteger(string originalText)
        {
            if (!double.TryParse(originalText, out double valueNumber))
            {
                return originalText;
            }
            // N0 groups with the current culture's separator and each comma is then widened to ",
            // "; example: "1234567" gives "1, 234, 567" under a culture that groups with commas.
            return valueNumber.ToString("N0", CultureInfo.CurrentCulture)
                .Replace(CommaChar.ToString(), SpacedComma);
        }

        private static string DisplayFraction(string originalText)
        {
            return originalText;
        }

        /// <summary>
        /// 显示格式化数值【（eg. 1,234.567】）
        /// </summary>
        private static string DisplayFormatTextValue(string displayText, int precision)
        {
            // Empty text, "-" or "." holds no number to show and becomes null, i.e. an empty Text.
            if (string.IsNullOrEmpty(displayText) || displayText == Minus || displayText == Dot)
            {
                return null;
            }
            //全0串判定
            if (new Regex(@"^[-0\.]+$").IsMatch(displayText))
            {
                // Text made only of '-', '0' and '.', such as "-0.00" or "000", collapses to zero,
                // "0.00" for Precision 2, so the sign is dropped.
                return ControlPrecision("0", precision);
            }
            //负数标记
            bool negative = displayText.StartsWith(Minus);
            // The sign is taken off so leading zeros can be trimmed, then put back.
            if (negative)
            {
                displayText = displayText.TrimStart(MinusChar);
            }
            //左0消除
            displayText = displayText.TrimStart(new[] { '0' });
            if (negative)
            {
                displayText = Minus + displayText;
            }
            //小数格式
            if (displayText.Contains(Dot))
            {
                displayText = displayText.TrimEnd(new[] { '0' });// 右0消除,前缀保持一个0
                if (displayText.EndsWith(Dot))
                {
                    displayText = displayText.TrimEnd(new[] { '.' });// 小数点悬挂消除
                }
                // Trimming can leave a bare leading dot; CheckStartWithDot puts a 0 in front of
                // it.
                CheckStartWithDot(ref displayText);
            }

            // Example with Precision 2: "-000.500" becomes "-.500" after the left trim, "-.5"
            // after the right trim, "-0.5" after CheckStartWithDot and "-0.50" here.
            displayText = ControlPrecision(displayText, precision);
            return displayText;
        }

        private static void CheckStartWithDot(ref string valueText)
        {
            if (string.IsNullOrEmpty(valueText))
            {
                return;
            }
            // Example: ".5" becomes "0.5" and "-.5" becomes "-0.5".
            if (valueText.StartsWith(Dot))
            {
                valueText = 0 + valueText;
            }
            else if (valueText.StartsWith(Minus + Dot))
            {
                valueText = Minus + 0 + valueText.TrimStart(MinusChar);
            }
        }

        /// <summary>
        /// 文本分段
        /// </summary>
        private static void ParseTokens(string pureValueText, out string minus, out string integer, out string dot, out string fraction)
        {
            // Splits into sign, integer digits (commas and whitespace allowed, so grouped text
            // splits too), optional dot and fraction digits; "-1, 234.50" gives "-", "1, 234", "."
            // and "50".
            Regex regex = new Regex(@"^([-]{0,1})([0-9,\s]*)([.]{0,1})([0-9]*)$");
            Match match = regex.Match(pureValueText);
            if (match.Success)
            {
                minus = match.Groups.Count > 1 ? match.Groups[1].Value : string.Empty;
                integer = match.Groups.Count > 2 ? match.Groups[2].Value : string.Empty;
                dot = match.Groups.Count > 3 ? match.Groups[3].Value : string.Empty;
                fraction = match.Groups.Count > 4 ? match.Groups[4].Value : string.Empty;
            }
            else//[-][\d*][.][\d*] 
            {
                // Text that does not match, such as one with two dots, yields four empty parts.
                minus = string.Empty;
                integer = string.Empty;
                dot = string.Empty;
                fraction = string.Empty;
            }
        }

        /// <summary>
        /// MaxLengthOfIntegerPart的coerce方法
        /// </summary>
        private static object CoerceMaxLengthOfIntegerPart(int baseValue)
        {
            // Example: -5 becomes -1 (no limit), 40 becomes 28, and 0 becomes 1 so at least one
            // integer digit is allowed.
            if (baseValue < NotControl)
            {
                return NotControl;
            }
            if (baseValue > MaxLengthOfPart)
            {
                return MaxLengthOfPart;
            }
            if (baseValue == 0)
            {
                return 1;
            }
            return baseValue;
        }

        private static void OnMaxLengthOfIntegerPartChanged(int eOldValue, int eNewValue)
        {

        }

        /// <summary>
        /// MaxLengthOfFractionPartProperty的coerce方法
        /// </summary>
        /// <remarks>不小于<see cref="Precision"/></remarks>
        private object CoerceMaxLengthOfFractionPart(int baseValue)
        {
            // Clamped to -1..28 first; then any value below Precision, -1 included, becomes
            // Precision, so -1 with Precision 2 gives 2.
            if (baseValue < NotControl)
            {
                baseValue = NotControl;
            }
            else if (baseValue > MaxLengthOfPart)
            {
                baseValue = MaxLengthOfPart;
            }
            return baseValue < Precision ? Precision : baseValue;
        }

        private void OnMaxLengthOfFractionPartChanged(int eOldValue, int eNewValue)
        {

        }

        /// <summary>
        /// 长度控制
        /// </summary>
        private string ControlLength(string pureValueText)
        {
            if (string.IsNullOrEmpty(pureValueText))
            {
                return pureValueText;
            }
            ParseTokens(pureValueText, out string minusPart, out string integerPart, out string dotPart, out string fractionPart);
            //左零控制
            Regex leftZeroRegex = new Regex(@"^(0*)(.*)");
            // Leading zeros are set apart and not counted against MaxLengthOfIntegerPart.
            Match leftZeroMatch = leftZeroRegex.Match(integerPart);
            string zeroPart = leftZeroMatch.Groups[1].Value;
            string expectedInteger = leftZeroMatch.Groups[2].Value;
            //控制
            if (MaxLengthOfIntegerPart != NotControl && expectedInteger.Length > MaxLengthOfIntegerPart)// 超长截取
            {
                // Example with a limit of 3: integer "0012345" keeps "00" and cuts "12345" to
                // "123", giving "00123"; extra digits are dropped, not rounded.
                integerPart = zeroPart + expectedInteger.Substring(0, MaxLengthOfIntegerPart);
            }
            if (MaxLengthOfFractionPart != NotControl && fractionPart.Length > MaxLengthOfFractionPart)//  超长截取，克服精度差
            {
                fractionPart = fractionPart.Substring(0, MaxLengthOfFractionPart);
            }
            return minusPart + integerPart + dotPart + fractionPart;
        }

        /// <summary>
        /// 禁止小数时，精度置为0
        /// </summary>
        private void OnAllowFractionChangedCallback()
        {
            // Setting Precision runs CoercePrecision, which also yields 0 while AllowFraction is
            // false.
            if (!AllowFraction)
            {
                Precision = 0;
            }
        }

        /// <summary>
        /// Coerce Precision
        /// </summary>
        private object CoercePrecision(int baseValue)
        {
            // While AllowFraction is false every value, -1 included, becomes 0.
            if (!AllowFraction)
            {
                return 0;
            }
            if (baseValue < NotControl)
            {
                return NotControl;
            }
            if (baseValue > MaxLengthOfPart)
            {
                return MaxLengthOfPart;
            }
            return baseValue;
        }

        /// <summary>
        /// Precision发生更改时
        /// </summary>
        /// <remarks><see cref="MaxLengthOfFractionPartProperty"/>同样发生更改</remarks>
        /// <param name="oldValue">Precision旧值</param>
        /// <param name="newValue">Precision新值</param>
        private void OnPrecisionChanged(int oldValue, int newValue)
        {
            // Keeps MaxLengthOfFractionPart at least Precision, as CoerceMaxLengthOfFractionPart
            // does, so typed fractions are never cut shorter than the padding.
            if (newValue > MaxLengthOfFractionPart)
            {
                MaxLengthOfFractionPart = newValue;
            }
        }

        /// <summary>
        /// 精度控制
        /// </summary>
        private static string ControlPrecision(string pureValueText, int precision)
        {
            // -1 leaves the text as it is; so does empty text, which keeps an emptied box empty.
            if (string.IsNullOrEmpty(pureValueText)
                || precision == NotControl)
            {
                return pureValueText;
            }
            ParseTokens(pureValueText, out string minusPart, out string integerPart, out string dotPart, out string fractionPart);
            // Precision 0 drops the dot and fraction without rounding: "3.99" becomes "3".
            if (precision == 0)
            {
                dotPart = string.Empty;
                fractionPart = string.Empty;
            }
            else
            {
                // A positive precision always adds a dot, even to whole numbers: with 2, "3"
                // becomes "3.00", "3.14159" is cut to "3.14" and "-" becomes "-.00".
                dotPart = Dot;
                int paddingCount = precision - fractionPart.Length;
                if (paddingCount > 0)
                {
                    fractionPart = fractionPart.PadRight(precision, '0');
                }
                else if (paddingCount < 0)
                {
                    fractionPart = fractionPart.Substring(0, precision);
                }
            }
            return minusPart + integerPart + dotPart + fractionPart;
        }

        /// <summary>
        /// Decimal Place Emply the space
        /// </summary>
        private void FixCaretIndexOnPreviewKeyOfBack(KeyEventArgs e)// 消除小数位模式下的空格
        {
            if (e.Key != Key.Back)
            {
                return;
            }
            // With Precision above 0 the coerced text always keeps a dot, so deleting it would
            // only bring it back; Backspace just after the dot moves the caret left past it
            // instead.
            if (Text == null || Precision <= 0 || CaretIndex <= 0)
            {
                return;
            }
            if (Text[CaretIndex - 1] == DotChar)
            {
                --CaretIndex;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Decimal Place Emply the space
        /// </summary>
        private void FixCaretIndexOnPreviewKeyOfDelete(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key != System.Windows.Input.Key.Delete)
            {
                return;
            }
            if (Text == null || Precision <= 0 || base.CaretIndex >= Text.Length)
            {
                return;
            }
            // Delete just before the dot moves the caret right past it, the mirror of the
            // Backspace case.
            if (Text[CaretIndex] == DotChar)
            {
                ++CaretIndex;
                e.Handled = true;
            }
        }

        private string ControlRange(string pureValueText)
        {
            if (string.IsNullOrEmpty(pureValueText))
            {
                return pureValueText;
            }
            // Text that fails to parse is returned unchanged. Example: with MaxValue 100, "250.00"
            // returns "100" and sets DisplayValue to 100.
            if (double.TryParse(pureValueText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double maxValue))
            {
                if (maxValue > MaxValue)
                {
                    UpdateDisplayValue(MaxValue);
                    return MaxValue.ToString(CultureInfo.InvariantCulture);
                }
                else if (maxValue < MinValue)
                {
                    UpdateDisplayValue(MinValue);
                    return MinValue.ToString(CultureInfo.InvariantCulture);
                }
            }
            return pureValueText;
        }

        private void UpdateDisplayValue(double maxValue)
        {
            SetCurrentValue(DisplayValueProperty, maxValue);
        }

        private int CoerceValueForRange(string pureValueText)
        {
            // Reports which side of the range the text falls on without changing it: 1 above
            // MaxValue, -1 below MinValue, 0 inside or when it does not parse, as with "-".
            if (double.TryParse(pureValueText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double maxValue))
            {
                if (maxValue > MaxValue)
                {
                    return 1;
                }
                else if (maxValue < MinValue)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// 复制时的处理
        /// </summary>
        /// <remarks>转化为值绑定原值并进行复制</remarks>
        private void SetCopyDataOnPreviewKey(KeyEventArgs e)
        {
            // With a selection, Ctrl+C is left to the TextBox's normal copy of the selected text.
            if (base.SelectionLength > 0)
            {
                return;
            }
            if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                try
                {
                    if (DisplayValue == null)
                    {
                        Clipboard.SetText(string.Empty);
                        return;
                    }
                    // With a Unit, the copied number is converted back to source units;
                    // PercentUnit turns a DisplayValue of 12.5 into 0.125.
                    if (Unit != null)
                    {
                        object convertedValue = Unit.ConvertBack(DisplayValue, typeof(double), null, CultureInfo.InvariantCulture);
                        if (convertedValue == null)
                        {
                            Clipboard.SetText(string.Empty);
                            return;
                        }
                        Clipboard.SetText(((double)convertedValue).ToString(CultureInfo.InvariantCulture));
                        return;
                    }
                    else
                    {
                        // Without a Unit, DisplayValue is copied as shown, formatted with the
                        // current culture.
                        Clipboard.SetText(DisplayValue.ToString());
                    }

                }
                catch (COMException)
                {
                }
                catch (Exception)
                {
                    // Ignore error on copy.
                }
                e.Handled = true;
            }
        }
        #endregion

        #region Binding

        /// <summary>
        /// Set through Value; read only by PrepareUnitWhenInitialized.
        /// </summary>
        private Binding _binding;

        /// <summary>
        /// Runs once, at initialization, so a Value assigned later is not attached.
        /// </summary>
        private void PrepareUnitWhenInitialized()
        {
            ZalrirenNumberInputUnit unit = Unit;

            Binding valueBinding = Value;

            // Text and DisplayValue must not be bound directly, because this method takes over
            // DisplayValue; each message ends with the element's logical-tree path.
            if (BindingOperations.GetBinding(this, TextProperty) != null)
            {
                throw new Exception($@"ZalrirenNumberInput不支持绑定Text属性，请使用Value属性进行绑定。{DisplayXamlXPath(this)}");
            }
            if (BindingOperations.GetBinding(this, DisplayValueProperty) != null)
            {
                throw new Exception($@"ZalrirenNumberInput不支持绑定DisplayValue属性，请使用Value属性进行绑定。{DisplayXamlXPath(this)}");
            }
            if (valueBinding == null)
            {
                throw new Exception($@"ZalrirenNumberInput未绑定Value属性。[{DisplayXamlXPath(this)}]");
            }
            // A converter already on the binding takes precedence over Unit; with neither, the
            // source value reaches DisplayValue unconverted. With TenThousandsUnit, a source of
            // 25000 arrives as 2.5.
            if (valueBinding.Converter == null)
            {
                valueBinding.Converter = unit;
            }
            // Local Text and DisplayValue values are cleared before binding, so the bound value
            // alone decides the first display.
            ClearValue(TextProperty);
            ClearValue(DisplayValueProperty);
            BindingOperations.SetBinding(this, DisplayValueProperty, valueBinding);
        }

        private static string DisplayXamlXPath(DependencyObject fe)
        {
            DependencyObject parent = LogicalTreeHelper.GetParent(fe);
            // Only the root contributes this prefix; each level below appends its type name.
            string path = "\nXaml路径:";
            if (parent != null)
            {
                // Recurses to the logical root, giving a path like
                // "/Window/Grid/ZalrirenNumberInput".
                path = DisplayXamlXPath(parent);
            }
            return path + "/" + fe.GetType().Name;
        }
        #endregion

        #region magnitude

        private ZalrirenBubble _magnitudeBubble = null;

        private void ShowMagnitude()
        {
            if (!AllowMagnitude)
            {
                return;
            }
            // The bubble and its binding are made once, so the Unit in the converter is the one
            // current at the first show.
            if (_magnitudeBubble == null)
            {
                Binding magnitudeBinding = new Binding()
                {
                    Path = new PropertyPath(DisplayValueProperty),
                    Source = this,
                    Converter = new ZalrirenNumberInputMagnitudeCvt(Unit)
                };
                _magnitudeBubble = new ZalrirenBubble();
                _magnitudeBubble.SetBinding(ContentControl.ContentProperty, magnitudeBinding);
            }
            // Placement, alignment and background are applied again at every show, so property
            // changes made since take effect.
            _magnitudeBubble.BubbleLocation = MagnitudeLocation;
#pragma warning disable 618
            _magnitudeBubble.HorizontalContentAlignment = HorizontalContentAlignment;
#pragma warning restore 618
            if (MagnitudeBackground != null)
            {
                _magnitudeBubble.Background = MagnitudeBackground;
            }
            _magnitudeBubble.Show(this);
        }

        private void HideMagnitude()
        {
            _magnitudeBubble?.Hide();
        }
        #endregion

        #region error prompt
        private ZalrirenBubble _errorBubble = null;
        private void ShowBubble(string message)
        {
            // Created at the first warning and reused afterwards; it sits above the box.
            if (_errorBubble == null)
            {
                _errorBubble = new ZalrirenBubble { BubbleLocation = BubbleLocation.Top };
            }
            _errorBubble.Content = message;
            _errorBubble.Show(this);
        }

        private void HideBubble()
        {
            _errorBubble?.Hide();
        }
        #endregion
    }
}
