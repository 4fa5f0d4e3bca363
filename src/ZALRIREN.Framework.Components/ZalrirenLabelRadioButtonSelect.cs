/*
 * ListBox subclass that adds title, required, read-only and item-height dependency properties and
 * redirects its default style key. The class reads none of these properties itself.
 */
namespace ZALRIREN.Framework.Components
{
    using System.Windows;
    using System.Windows.Controls;

    public class ZalrirenLabelRadioButtonSelect : ListBox
    {
        #region Dependency//依赖属性

        /// <summary>
        /// A property new to this class, because ListBox has no IsReadOnly of its own; nothing in
        /// this class blocks selection when it is true.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }//是否只读


        public double ItemsHeight
        {
            get { return (double)GetValue(ItemsHeightProperty); }
            set { SetValue(ItemsHeightProperty, value); }
        }//RadioButton选项高度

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

        //渲染
        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelRadioButtonSelect), new PropertyMetadata(null));//标题

        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelRadioButtonSelect), new PropertyMetadata(false));//是否必填

        /// <summary>
        /// Item height defaults to 28.0; the literal must be a double, since registering a double
        /// property with an int default throws.
        /// </summary>
        public static readonly DependencyProperty ItemsHeightProperty = DependencyProperty.Register("ItemsHeight", typeof(double), typeof(ZalrirenLabelRadioButtonSelect), new PropertyMetadata(28.0));//选项高度

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ZalrirenLabelRadioButtonSelect), new PropertyMetadata(false));
        #endregion//依赖属性

        static ZalrirenLabelRadioButtonSelect()
        {
            // Without this override the control keeps ListBox's default style key and renders as a
            // plain list.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelRadioButtonSelect), new FrameworkPropertyMetadata(typeof(ZalrirenLabelRadioButtonSelect)));
        }
    }
}
