/*
 * Both added properties are only stored here. The static constructor makes WPF resolve a style
 * keyed to this type rather than the ZalrirenTextBox one.
 */
namespace ZALRIREN.Framework.Components
{
    using System.Windows;
    using System.Windows.Controls;
    using ZALRIREN.Framework.BaseControls;

    /// <summary>
    /// This text box adds a title and a required marker on top of ZalrirenTextBox.
    /// </summary>
    public class ZalrirenLabelTextBox : ZalrirenTextBox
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

        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelTextBox), new PropertyMetadata(null));//标题

        /// <summary>
        /// The title defaults to null and the required flag to false, so an unconfigured box holds
        /// no title and is not marked required.
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelTextBox), new PropertyMetadata(false));//是否必填

        //构造函数
        static ZalrirenLabelTextBox()
        {
            // Without this the control would keep ZalrirenTextBox's default style key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelTextBox), new FrameworkPropertyMetadata(typeof(ZalrirenLabelTextBox)));
        }
    }
}
