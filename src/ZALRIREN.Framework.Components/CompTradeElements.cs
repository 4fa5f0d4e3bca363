/*
 * A lookless control whose visuals come from a style keyed by its own type. It exposes two
 * bindable switches, enabled and read-only, that its template can use to govern all of its inner
 * inputs at once.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 交易要素：下单面板的要素录入部分，含备注框 PartName_Remark；各要素按视图模型的
    /// EnableElements 可用
    /// </summary>
    public class CompTradeElements : UserControl
    {
        static CompTradeElements()
        {
            // Without this override the control would take the UserControl style, and its own
            // template would never be applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompTradeElements), new FrameworkPropertyMetadata(typeof(CompTradeElements)));
        }

        /// <summary>
        /// 全部控件是否可用
        /// </summary>
        public bool IsAllControlsEnable
        {
            get { return (bool)GetValue(IsAllControlsEnableProperty); }
            set { SetValue(IsAllControlsEnableProperty, value); }
        }

        /// <summary>
        /// Defaults to true, so the inputs stay usable unless a parent or binding turns them off.
        /// </summary>
        public static readonly DependencyProperty IsAllControlsEnableProperty =
            DependencyProperty.Register("IsAllControlsEnable", typeof(bool), typeof(CompTradeElements), new PropertyMetadata(true));

        /// <summary>
        /// 全部控件是否只读
        /// </summary>
        public bool IsAllControlsReadOnly
        {
            get { return (bool)GetValue(IsAllControlsReadOnlyProperty); }
            set { SetValue(IsAllControlsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Defaults to false and is set apart from IsAllControlsEnable; both are ordinary
        /// dependency properties, so they can be bound or styled.
        /// </summary>
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty =
            DependencyProperty.Register("IsAllControlsReadOnly", typeof(bool), typeof(CompTradeElements), new PropertyMetadata(false));
    }
}
