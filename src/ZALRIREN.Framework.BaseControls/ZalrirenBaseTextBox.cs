/*
 * Abstract text box base that adds watermark state, a shadow flag, an input flag and a foreground
 * override. ForegroundProxy changes rebuild the control's Style so Foreground comes from a style
 * setter. Every text change recomputes WatermarkVisibility, which a template can bind to. Gaining
 * keyboard focus selects all text once pending dispatcher work has run. The watermark font,
 * alignment and padding are exposed to IWatermarkControl by forwarding to the text box's own
 * properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 普通文本框
    /// </summary>
    public abstract class ZalrirenBaseTextBox : TextBox, IWatermarkControl
    {
        
        /// <summary>
        /// Changing this property does not write Foreground directly. Its callback goes through
        /// OnForegroundProxyChanged, which wraps the current style.
        /// </summary>
        public static readonly DependencyProperty ForegroundProxyProperty = DependencyProperty.Register(
        nameof(ForegroundProxy), typeof(Brush), typeof(ZalrirenBaseTextBox),
        new PropertyMetadata(null, ForegroundProxyChangedCallback));

        public static readonly DependencyProperty IsInputEnabledProperty = DependencyProperty.Register(
            nameof(IsInputEnabled), typeof(bool), typeof(ZalrirenBaseTextBox), new PropertyMetadata(true));


        /// <summary>
        /// 是否显示文本框下阴影
        /// </summary>
        public static readonly DependencyProperty ShowShadowProperty = DependencyProperty.Register(
        nameof(ShowShadow), typeof (bool), typeof (ZalrirenBaseTextBox), new PropertyMetadata(true));


        #region  提示水印
        /// <summary>
        /// Starts as Visible, which matches an empty box; OnTextChanged keeps it in step with Text
        /// afterwards.
        /// </summary>
        public static readonly DependencyProperty WatermarkVisibilityProperty = DependencyProperty
            .Register(nameof(WatermarkVisibility), typeof(Visibility), typeof(ZalrirenBaseTextBox),
                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// By default the watermark is inset 2 units on the left and right, with no top or bottom
        /// margin.
        /// </summary>
        public static readonly DependencyProperty WatermarkMarginProperty = DependencyProperty
            .Register(nameof(WatermarkMargin), typeof (Thickness), typeof (ZalrirenBaseTextBox),
                new PropertyMetadata(new Thickness(2, 0, 2, 0)));

        #endregion  提示水印

        private static void ForegroundProxyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ((ZalrirenBaseTextBox) d).OnForegroundProxyChanged();
        }

        public Brush ForegroundProxy
        {
            get { return (Brush) GetValue(ForegroundProxyProperty); }
            set { SetValue(ForegroundProxyProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is input enabled.
        /// </summary>
        public bool IsInputEnabled
        {
            get { return (bool)GetValue(IsInputEnabledProperty); }
            set { SetValue(IsInputEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show shadow].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show shadow]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowShadow
        {
            get { return (bool)GetValue(ShowShadowProperty); }
            set { SetValue(ShowShadowProperty, value); }
        }


        /// <summary>
        /// Builds a new style based on the current one, when one exists, instead of editing it, so
        /// earlier setters still apply. Because the value arrives through a style setter, a
        /// Foreground set locally on the control still wins over ForegroundProxy. Each change adds
        /// one more level of BasedOn nesting.
        /// </summary>
        private void OnForegroundProxyChanged()
        {
            var style = Style == null
                ? new Style(GetType())
                : new Style(GetType(), Style);

            style.Setters.Add(new Setter(ForegroundProperty, ForegroundProxy));
            // Seals the new style before it is assigned, so its setters can no longer be changed.
            style.Seal();

            Style = style; //重设样式
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            // Queued on the dispatcher rather than called inline, so SelectAll runs after the
            // current focus handling has finished.
            Dispatcher.BeginInvoke((new System.Action(SelectAll)));
        }


        #region  提示水印

        public Visibility WatermarkVisibility
        {
            get { return (Visibility) GetValue(WatermarkVisibilityProperty); }
            set { SetValue(WatermarkVisibilityProperty, value); }
        }

        public Thickness WatermarkMargin
        {
            get { return (Thickness) GetValue(WatermarkMarginProperty); }
            set { SetValue(WatermarkMarginProperty, value); }
        }

        /// <summary>
        /// The watermark shows only while Text is null or empty. Visibility is updated before the
        /// base raises TextChanged, so handlers already see the new state.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            //根据内容的编辑改变, 显示的状态
            WatermarkVisibility = string.IsNullOrEmpty(Text) ? Visibility.Visible : Visibility.Collapsed;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// These explicit interface members forward to the matching TextBox properties, so the
        /// watermark can match the text box's font, alignment and padding.
        /// </summary>
        FontFamily IWatermarkControl.FontFamily => FontFamily;

        double IWatermarkControl.FontSize => FontSize;

        VerticalAlignment IWatermarkControl.VerticalContentAlignment => VerticalContentAlignment;

        HorizontalAlignment IWatermarkControl.HorizontalContentAlignment => HorizontalContentAlignment;

        Thickness IWatermarkControl.Padding => Padding;

        #endregion  提示水印
    }
}
