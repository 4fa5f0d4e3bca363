/*
 * Extends the text box into a cell that carries two nullable decimal rates, YTMValue and
 * StrikeRateValue, where null means no value. It also carries a SecondEnable flag, a code text, a
 * required flag and a content brush. All are dependency properties that only store values for the
 * template and bindings; nothing in this class links the two rates.
 */
using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.BaseControls.Windows;
using System.Windows.Media;
using ZALRIREN.Framework.BaseControls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// YTM应计收益率 &  行权收益率  输入控件 Cell版本
    /// </summary>
    public class ZalrirenLabelYTMAndStrikeRate : ZalrirenTextBox
    {
        #region DependencyProperty

        public bool SecondEnable
        {
            get { return (bool)GetValue(SecondEnableProperty); }
            set { SetValue(SecondEnableProperty, value); }
        }
        /// <summary>
        /// Defaults to true; nothing in this class reads it, so its effect depends on the template.
        /// </summary>
        public static readonly DependencyProperty SecondEnableProperty =
            DependencyProperty.Register("SecondEnable", typeof(bool), typeof(ZalrirenLabelYTMAndStrikeRate), new PropertyMetadata(true));

        public SolidColorBrush ContentForeGround
        {
            get { return (SolidColorBrush)GetValue(ContentForeGroundProperty);}
            set { SetValue(ContentForeGroundProperty, value);}
        }
        /// <summary>
        /// Read from application resources during type initialization, so Application.Current and
        /// the CtrlFore resource must both exist before this control is first used. Every instance
        /// shares that one brush as its default.
        /// </summary>
        public static readonly DependencyProperty ContentForeGroundProperty =
                DependencyProperty.Register("ContentForeGround", typeof(SolidColorBrush), typeof(ZalrirenLabelYTMAndStrikeRate), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZalrirenColors.CtrlFore)));

        public string CodeText
        {
            get { return (string)GetValue(CodeTextProperty); }
            set { SetValue(CodeTextProperty, value); }
        }
        public static readonly DependencyProperty CodeTextProperty =
                DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelYTMAndStrikeRate), new PropertyMetadata(null));
        
        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set { SetValue(IsRequiredProperty, value); }
        }
        public static readonly DependencyProperty IsRequiredProperty =
                DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelYTMAndStrikeRate), new PropertyMetadata(false));
        /// <summary>
        /// YTM收益率
        /// </summary>
        public decimal? YTMValue
        {
            get { return (decimal?)GetValue(YTMValueProperty); }
            set { SetValue(YTMValueProperty, value); }
        }
        /// <summary>
        /// SetValue with a boxed double or a string throws, since the stored value must be a
        /// decimal or null.
        /// </summary>
        public static readonly DependencyProperty YTMValueProperty =
                DependencyProperty.Register("YTMValue", typeof(decimal?), typeof(ZalrirenLabelYTMAndStrikeRate), new PropertyMetadata(null));


        /// <summary>
        /// 行权收益率
        /// </summary>
        public decimal? StrikeRateValue
        {
            get { return (decimal?)GetValue(StrikeRateValueProperty); }
            set { SetValue(StrikeRateValueProperty, value); }
        }
        public static readonly DependencyProperty StrikeRateValueProperty =
                DependencyProperty.Register("StrikeRateValue", typeof(decimal?), typeof(ZalrirenLabelYTMAndStrikeRate), new PropertyMetadata(null));

        #endregion
        static ZalrirenLabelYTMAndStrikeRate()
        {
            // Gives this control its own theme style key instead of the text box's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelYTMAndStrikeRate), new FrameworkPropertyMetadata(typeof(ZalrirenLabelYTMAndStrikeRate)));
        }

    }
}
