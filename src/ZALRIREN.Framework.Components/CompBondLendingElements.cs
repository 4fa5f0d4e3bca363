/*
 * WPF custom control for bond lending elements. It exposes two bindable flags for its template and
 * bindings: one enables all controls (default true) and one makes them read-only (default false).
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompBondLendingElements : UserControl
    {
        static CompBondLendingElements()
        {
            // Overriding the default style key makes WPF look up the control's default template by
            // this type instead of by UserControl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompBondLendingElements),
                new FrameworkPropertyMetadata(typeof(CompBondLendingElements)));
        }

        public static readonly DependencyProperty IsAllControlsEnableProperty = DependencyProperty.Register(
            "IsAllControlsEnable", typeof(bool), typeof(CompBondLendingElements), new PropertyMetadata(true));

        public bool IsAllControlsEnable
        {
            get { return (bool)GetValue(IsAllControlsEnableProperty); }
            set { SetValue(IsAllControlsEnableProperty, value); }
        }
        
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty = DependencyProperty.Register(
            "IsAllControlsReadOnly", typeof(bool), typeof(CompBondLendingElements), new PropertyMetadata(false));

        public bool IsAllControlsReadOnly
        {
            get { return (bool)GetValue(IsAllControlsReadOnlyProperty); }
            set { SetValue(IsAllControlsReadOnlyProperty, value); }
        }
        
    }
}
