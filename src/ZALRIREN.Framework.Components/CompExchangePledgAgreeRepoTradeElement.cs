/*
 * Templated control whose look comes from the default style for its type, exposing two flags for
 * that template to bind to. Neither flag has a change callback, so what they do depends wholly on
 * the template.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompExchangePledgAgreeRepoTradeElement : Control
    {
        #region 依赖属性


        /// <summary>
        /// Defaults to true, so controls are enabled unless a page sets it false.
        /// </summary>
        public static readonly DependencyProperty IsAllControlsEnableProperty =
            DependencyProperty.Register("IsAllControlsEnable", typeof(bool),
                typeof(CompExchangePledgAgreeRepoTradeElement), new PropertyMetadata(true));

        /// <summary>
        /// 标识是否所有控件是否可用，默认可用
        /// IsEnable 暴露给页面调用会与Label的相互嵌套赋值产生冲突的问题，所以不得不重名为 IsAllControlsEnable 
        /// </summary>
        public bool IsAllControlsEnable
        {
            get { return (bool)GetValue(IsAllControlsEnableProperty); }
            set { SetValue(IsAllControlsEnableProperty, value); }
        }


        /// <summary>
        /// Defaults to false, so controls are editable unless a page sets it true.
        /// </summary>
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty =
            DependencyProperty.Register("IsAllControlsReadOnly", typeof(bool),
                typeof(CompExchangePledgAgreeRepoTradeElement), new PropertyMetadata(false));
        /// <summary>
        /// 标识是否所有控件是否只读，默认可读
        /// </summary>
        public bool IsAllControlsReadOnly
        {
            get { return (bool)GetValue(IsAllControlsReadOnlyProperty); }
            set { SetValue(IsAllControlsReadOnlyProperty, value); }
        }

        #endregion


        /// <summary>
        /// Makes WPF use the default style keyed by this type.
        /// </summary>
        static CompExchangePledgAgreeRepoTradeElement()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompExchangePledgAgreeRepoTradeElement),
                new FrameworkPropertyMetadata(typeof(CompExchangePledgAgreeRepoTradeElement)));
        }
    }
}
