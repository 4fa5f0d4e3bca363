/*
 * A custom WPF control whose look comes from a theme style keyed to its own type. Two bool
 * dependency properties hold whether the inner controls are enabled (default true) and read-only
 * (default false). The class itself reads neither, so their effect lies wholly in the template
 * that binds them.
 */
using ZALRIREN.Framework.Models;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
	/// <summary>
	/// 买卖决策、交易要素，共用同一个组件，通过IsAllControlsEnable和IsAllControlsReadOnly来控制是否可编辑
	/// </summary>
	public class CompOrderDistriTradeElements : UserControl
    {
        public static readonly DependencyProperty IsAllControlsEnableProperty =
            DependencyProperty.Register("IsAllControlsEnable", typeof(bool), typeof(CompOrderDistriTradeElements), new PropertyMetadata(true));

        public  bool IsAllControlsEnable
        {
            get => (bool)GetValue(IsAllControlsEnableProperty);
            set => SetValue(IsAllControlsEnableProperty, value);
        }

        public static readonly DependencyProperty IsAllControlsReadOnlyProperty =
            DependencyProperty.Register("IsAllControlsReadOnly", typeof(bool), typeof(CompOrderDistriTradeElements), new PropertyMetadata(false));

        public bool IsAllControlsReadOnly
        {
            get => (bool)GetValue(IsAllControlsReadOnlyProperty);
            set => SetValue(IsAllControlsReadOnlyProperty, value);
        }

        static CompOrderDistriTradeElements()
        {
            // Overriding the default style key makes WPF look up the style registered for this
            // exact type; without it the control would fall back to the UserControl style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CompOrderDistriTradeElements), new FrameworkPropertyMetadata(typeof(CompOrderDistriTradeElements)));
            
        }

        public CompOrderDistriTradeElements()
        {
        }
    }

   

}
