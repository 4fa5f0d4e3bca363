/*
 * Labelled date control built on a plain Control, so all of its visuals come from its style. It
 * exposes a title, a required flag, a nullable selected date and a clear-button switch, and two of
 * these reuse existing property identifiers through AddOwner rather than registering new ones.
 */
namespace ZALRIREN.Framework.Components
{
    using ZALRIREN.Framework.BaseControls;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class ZalrirenLabelDatePicker : System.Windows.Controls.Control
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

        public DateTime? SelectedDate
        {
            get { return (DateTime?)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }//选中的日期
        //渲染
        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelDatePicker), new PropertyMetadata(null));//标题

        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelDatePicker), new PropertyMetadata(false));//是否必填

        /// <summary>
        /// AddOwner reuses Calendar's SelectedDate identifier instead of creating a new one, with
        /// null as this owner's default, so no date is held until one is set.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty = Calendar.SelectedDateProperty.AddOwner(typeof(ZalrirenLabelDatePicker), new PropertyMetadata(null));//选择的日期

        //重定义
        public static readonly DependencyProperty IsClearButtonEnabledProperty = ZalrirenTextBox.IsClearButtonEnabledProperty.AddOwner(typeof(ZalrirenLabelDatePicker), new PropertyMetadata(false));

        #endregion//依赖属性

        static ZalrirenLabelDatePicker()
        {
            // Redirects the default style key to this type; as a bare Control it has no template
            // at all unless a matching style exists.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelDatePicker), new FrameworkPropertyMetadata(typeof(ZalrirenLabelDatePicker)));
        }
    }
}
