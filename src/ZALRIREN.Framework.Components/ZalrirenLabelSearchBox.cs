/*
 * Labelled search control built on a bare Control, so its input and its list come entirely from a
 * style. It holds the title, required flag, selected item, source provider, input style and
 * behaviour switches as dependency properties, and the class reads none of them itself.
 * SelectedItem binds two-way by default, so a plain binding writes the chosen item back to its
 * source. The trade rival subclass sets SourceProvider itself from its origin value, while the
 * bond and execute user subclasses only change the default style key.
 */
namespace ZALRIREN.Framework.Components
{
    using ZALRIREN.Framework.BaseControls;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// This labelled search box wraps a ZalrirenSearchBox; the template is expected to hold a part
    /// named PartName_Value.
    /// </summary>
    public class ZalrirenLabelSearchBox : System.Windows.Controls.Control
    {
        #region Dependency//依赖属性
        public bool IsClearButtonEnabled
        {
            get { return (bool)GetValue(IsClearButtonEnabledProperty); }
            set { SetValue(IsClearButtonEnabledProperty, value); }
        }//是否启用清除按钮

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
        /// Typed as object so that an item of any type fits; callers must cast it back to the type
        /// they expect.
        /// </summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }//选中项

        /// <summary>
        /// Null by default; the trade rival subclass sets it to one of two shared providers, chosen
        /// by its origin value.
        /// </summary>
        public ISourceProvider SourceProvider
        {
            get { return (ISourceProvider)GetValue(SourceProviderProperty); }
            set { SetValue(SourceProviderProperty, value); }
        }//搜索源

        /// <summary>
        /// Holds a Style as a plain value; it is null by default.
        /// </summary>
        public Style InputBoxStyle
        {
            get { return (Style)GetValue(InputBoxStyleProperty); }
            set { SetValue(InputBoxStyleProperty, value); }
        }//输入框样式
        public bool ShowLoadingWhenPending
        {
            get { return (bool)GetValue(ShowLoadingWhenPendingProperty); }
            set { SetValue(ShowLoadingWhenPendingProperty, value); }
        }//输入框设置搜索状态的显示样式
        public bool IsAutoMoveFocusToNext
        {
            get { return (bool)GetValue(IsAutoMoveFocusToNextProperty); }
            set { SetValue(IsAutoMoveFocusToNextProperty, value); }
        }//是否允许按回车键后焦点自动后移

        //渲染
        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelSearchBox), new PropertyMetadata(null));//标题

        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelSearchBox), new PropertyMetadata(false));//是否必填

        /// <summary>
        /// BindsTwoWayByDefault makes a binding without an explicit Mode write selections back to
        /// its source, and FrameworkPropertyMetadata is needed here to carry that option.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(ZalrirenLabelSearchBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty SourceProviderProperty = DependencyProperty.Register("SourceProvider", typeof(ISourceProvider), typeof(ZalrirenLabelSearchBox), new PropertyMetadata(null));//搜索源

        public static readonly DependencyProperty InputBoxStyleProperty = DependencyProperty.Register("InputBoxStyle", typeof(Style), typeof(ZalrirenLabelSearchBox), new PropertyMetadata(null));//输入框样式

        /// <summary>
        /// Moving focus on Enter and the loading display both default to true, while the clear
        /// button defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsAutoMoveFocusToNextProperty = DependencyProperty.Register("IsAutoMoveFocusToNext", typeof(bool), typeof(ZalrirenLabelSearchBox), new PropertyMetadata(true));//是否按回车后自动移动焦点
        public static readonly DependencyProperty ShowLoadingWhenPendingProperty = DependencyProperty.Register("ShowLoadingWhenPending", typeof(bool), typeof(ZalrirenLabelSearchBox), new PropertyMetadata(true));//自动完成搜索设置显示样式

        //重定义
        public static readonly DependencyProperty IsClearButtonEnabledProperty = ZalrirenTextBox.IsClearButtonEnabledProperty.AddOwner(typeof(ZalrirenLabelSearchBox), new PropertyMetadata(false));
        #endregion//依赖属性

        static ZalrirenLabelSearchBox()
        {
            // Subclasses repeat this override with their own type; a subclass that skipped it
            // would share this style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelSearchBox), new FrameworkPropertyMetadata(typeof(ZalrirenLabelSearchBox)));
        }
    }
}
