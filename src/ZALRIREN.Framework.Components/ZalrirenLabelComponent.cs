/*
 * UserControl base that stores a title, a required flag, a text brush and a title column width as
 * dependency properties. The class reads none of them and adds no logic beyond redirecting its
 * default style key to its own type.
 */
namespace ZALRIREN.Framework.Components
{
    using ZALRIREN.Framework.BaseControls;
    using ZALRIREN.Framework.BaseControls.Windows;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class ZalrirenLabelComponent : System.Windows.Controls.UserControl
    {
        #region Dependency//依赖属性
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

        public SolidColorBrush ForeColor
        {
            get { return (SolidColorBrush)GetValue(ForeColorProperty); }
            set { SetValue(ForeColorProperty, value); }
        }//字体颜色

        public double ColumnWidth
        {
            get { return (double)GetValue(ColumnWidthProperty); }
            set { SetValue(ColumnWidthProperty, value); }
        }//标题列宽度

        //渲染
        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelComponent), new PropertyMetadata(null));//标题

        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelComponent), new PropertyMetadata(false));//是否必填

        /// <summary>
        /// The default brush comes from the CtrlForeSecondary application resource and is fetched
        /// during static initialisation, so that resource must be loaded before this type is first
        /// used. Every instance without a local value shares that one brush.
        /// </summary>
        public static readonly DependencyProperty ForeColorProperty = DependencyProperty.Register("ForeColor", typeof(SolidColorBrush), typeof(ZalrirenLabelComponent), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZalrirenColors.CtrlForeSecondary)));//字体颜色
        /// <summary>
        /// Title column width defaults to 96 device-independent pixels; no validation callback is
        /// registered, so any double, including negative or NaN, is accepted.
        /// </summary>
        public static readonly DependencyProperty ColumnWidthProperty = DependencyProperty.Register("ColumnWidth", typeof(double), typeof(ZalrirenLabelComponent), new PropertyMetadata(96.0));//标题列宽度
        #endregion//依赖属性

        static ZalrirenLabelComponent()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelComponent), new FrameworkPropertyMetadata(typeof(ZalrirenLabelComponent)));
        }
    }
}
