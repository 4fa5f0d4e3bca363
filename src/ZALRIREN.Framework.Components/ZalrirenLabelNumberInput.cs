/*
 * Text box subclass that declares the settings of a numeric input: bounds, precision, integer and
 * fraction length limits, sign and separator switches, a nullable value and a unit, plus a title
 * and a required flag. All of these are plain dependency properties with no change or coerce
 * callbacks, so this class enforces none of them. It only records defaults, such as two decimal
 * places, 28 integer digits, an uncontrolled fraction length and infinite bounds. The clean price,
 * dirty price and par value boxes derive from it and add a brush.
 */
namespace ZALRIREN.Framework.Components
{
    using System.Windows;
    using System.Windows.Controls;
    using ZALRIREN.Framework.BaseControls;

    public class ZalrirenLabelNumberInput : ZalrirenTextBox
    {
        /// <summary>
        /// The value is negative, so it cannot collide with a real length; the fraction-part limit
        /// uses it as its default.
        /// </summary>
        public const int NotControl = -1;//不控制
        /// <summary>
        /// Shared default for MaxLengthOfIntegerPart, which keeps this value unless a style or
        /// caller sets another.
        /// </summary>
        public const int MaxLengthOfPart = 28;

        #region Dependency//依赖属性

        public bool AllowSeparator
        {
            get { return (bool)GetValue(AllowSeparatorProperty); }
            set { SetValue(AllowSeparatorProperty, value); }
        }//允许分隔符

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }//最大值

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }//最小值

        public string CodeText
        {
            get { return (string)GetValue(CodeTextProperty); }
            set { SetValue(CodeTextProperty, value); }
        }//标题

        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set { SetValue(IsRequiredProperty, value); }
        }//是否必填

        /// <summary>
        /// Nullable and null by default, so an empty value and a zero can be told apart.
        /// </summary>
        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }//值

        public ZalrirenNumberInputUnit Unit
        {
            get { return (ZalrirenNumberInputUnit)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }//单位

        /// <summary>
        /// Defaults to 2 and is independent of MaxLengthOfFractionPart, which defaults to
        /// NotControl; nothing here ties the two together.
        /// </summary>
        public int Precision
        {
            get { return (int)GetValue(PrecisionProperty); }
            set { SetValue(PrecisionProperty, value); }
        }//小数点后精度

        public int MaxLengthOfIntegerPart
        {
            get { return (int)(GetValue(MaxLengthOfIntegerPartProperty)); }
            set { SetValue(MaxLengthOfIntegerPartProperty, value); }
        }//输入框整数最大长度

        public int MaxLengthOfFractionPart
        {
            get { return (int)GetValue(MaxLengthOfFractionPartProperty); }
            set { SetValue(MaxLengthOfFractionPartProperty, value); }
        }//小数部分最大长度

        public bool AllowMinus
        {
            get { return (bool)(GetValue(AllowMinusProperty)); }
            set { SetValue(AllowMinusProperty, value); }
        }//是否允许输入负数


        //渲染
        public static readonly DependencyProperty AllowMinusProperty = DependencyProperty.Register("AllowMinus", typeof(bool), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(false));//是否允许输入负数

        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(null));//标题

        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(false));//是否必填

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double?), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(null));//值

        /// <summary>
        /// Unit has a null default, so code that reads it must handle the case where no unit is
        /// set.
        /// </summary>
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(ZalrirenNumberInputUnit), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(null));//单位

        public static readonly DependencyProperty PrecisionProperty = DependencyProperty.Register("Precision", typeof(int), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(2));//小数点精度

        public static readonly DependencyProperty MaxLengthOfIntegerPartProperty = DependencyProperty.Register("MaxLengthOfIntegerPart", typeof(int), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(MaxLengthOfPart));//整数部分最大长度

        public static readonly DependencyProperty MaxLengthOfFractionPartProperty = DependencyProperty.Register("MaxLengthOfFractionPart", typeof(int), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(NotControl));//小数部分最大长度

        /// <summary>
        /// Bounds default to positive and negative infinity, so with neither set any finite double
        /// lies inside them; nothing here checks that MinValue does not exceed MaxValue.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(double.PositiveInfinity));

        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(double.NegativeInfinity));

        /// <summary>
        /// Both separator and minus input are false unless a style or binding sets them.
        /// </summary>
        public static readonly DependencyProperty AllowSeparatorProperty = DependencyProperty.Register("AllowSeparator", typeof(bool), typeof(ZalrirenLabelNumberInput), new PropertyMetadata(false));//允许分隔符

        #endregion//依赖属性
        static ZalrirenLabelNumberInput()
        {
            // Gives this class its own style key; each subclass repeats the call with its own
            // type, and one that omitted it would share this style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelNumberInput), new FrameworkPropertyMetadata(typeof(ZalrirenLabelNumberInput)));
        }
    }
}
