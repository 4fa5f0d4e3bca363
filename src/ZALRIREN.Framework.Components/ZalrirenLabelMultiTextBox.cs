/*
 * Multi-line text box subclass that adds a title string and a required flag as dependency
 * properties and switches to its own default style key; neither property is read by this class.
 */
namespace ZALRIREN.Framework.Components
{
    using System.Windows;
    using System.Windows.Controls;
    using ZALRIREN.Framework.BaseControls;

    public class ZalrirenLabelMultiTextBox : ZalrirenMultiTextBox
    {

        //依赖属性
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

        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelMultiTextBox), new PropertyMetadata(null));//标题

        /// <summary>
        /// Required defaults to false and the title to null, so an unconfigured box carries
        /// neither.
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelMultiTextBox), new PropertyMetadata(false));//是否必填

        //构造函数
        static ZalrirenLabelMultiTextBox()
        {
            // Without this the box would keep its parent's default style key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelMultiTextBox), new FrameworkPropertyMetadata(typeof(ZalrirenLabelMultiTextBox)));
        }
    }
}
