/*
 * ComboBox subclass carrying three extra dependency properties: a title text, a required flag and
 * a clear-button switch. The class itself reads none of them, and its static constructor makes WPF
 * look up a style keyed to this type instead of the ComboBox one.
 */
namespace ZALRIREN.Framework.Components
{
    using System.Windows;
    using System.Windows.Controls;

    public class ZalrirenLabelComboBox : System.Windows.Controls.ComboBox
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

        public bool IsClearButtonEnabled
        {
            get { return (bool)GetValue(IsClearButtonEnabledProperty); }
            set { SetValue(IsClearButtonEnabledProperty, value); }
        }//清除按钮

        //渲染
        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelComboBox), new PropertyMetadata(null));//标题

        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelComboBox), new PropertyMetadata(false));//是否必填

        /// <summary>
        /// The clear button flag defaults to true here, unlike the labelled search box and date
        /// picker, which default the shared flag to false.
        /// </summary>
        public static readonly DependencyProperty IsClearButtonEnabledProperty = DependencyProperty.Register("IsClearButtonEnabled", typeof(bool), typeof(ZalrirenLabelComboBox), new PropertyMetadata(true));//清除按钮
        #endregion//依赖属性

        static ZalrirenLabelComboBox()
        {
            // Without this override the control would keep ComboBox's default style key and render
            // with the stock ComboBox template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelComboBox), new FrameworkPropertyMetadata(typeof(ZalrirenLabelComboBox)));
        }
    }
}
