/*
 * Two WPF controls that only declare bindable flags and their default style lookup, with no
 * behaviour of their own. CompPledgeRepoExtend is a Control with one enable flag that defaults to
 * true. CompPledgeRepoTradeElements is a UserControl with the same enable flag plus a read-only
 * flag that defaults to false. Each static constructor points the default style key at its own
 * type, so WPF resolves an implicit style keyed by that class. The code here only stores the flag
 * values; any visual effect comes from whatever style or template reads them.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 质押式回购信息组件
    /// </summary>
    public class CompPledgeRepoExtend : Control
    {
        /// <summary>
        /// Runs once per type before the first instance is made. Overriding the default style key
        /// makes WPF look up a style keyed by CompPledgeRepoExtend rather than the base Control's
        /// key.
        /// </summary>
        static CompPledgeRepoExtend()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompPledgeRepoExtend), new FrameworkPropertyMetadata(typeof(CompPledgeRepoExtend)));
        }

        #region Dependency Property

        /// <summary>
        /// 全部控件是否可用
        /// </summary>
        public bool IsAllControlsEnable
        {
            // The cast cannot fail, because the property is registered as bool with a bool
            // default.
            get { return (bool)GetValue(IsAllControlsEnableProperty); }
            set { SetValue(IsAllControlsEnableProperty, value); }
        }

        /// <summary>
        /// 全部控件是否可用 DependencyProperty
        /// </summary>
        public static readonly DependencyProperty IsAllControlsEnableProperty =
            DependencyProperty.Register("IsAllControlsEnable", typeof(bool), typeof(CompPledgeRepoExtend), new PropertyMetadata(true));

        #endregion
    }

    /// <summary>
    /// This type registers its own enable property with itself as owner. It shares only the name
    /// with CompPledgeRepoExtend's property, so setting one does not affect the other.
    /// </summary>
    public class CompPledgeRepoTradeElements : UserControl
    {
        #region Dependency Property
        /// <summary>
        /// 全部控件是否可用
        /// </summary>
        public bool IsAllControlsEnable
        {
            get { return (bool)GetValue(IsAllControlsEnableProperty); }
            set { SetValue(IsAllControlsEnableProperty, value); }
        }

        /// <summary>
        /// 全部控件是否可用 DependencyProperty
        /// </summary>
        public static readonly DependencyProperty IsAllControlsEnableProperty =
            DependencyProperty.Register("IsAllControlsEnable", typeof(bool), typeof(CompPledgeRepoTradeElements), new PropertyMetadata(true));


        /// <summary>
        /// 全部控件是否只读
        /// </summary>
        public bool IsAllControlsReadOnly
        {
            // Defaults to false through its metadata, so controls are editable unless this is set.
            get { return (bool)GetValue(IsAllControlsReadOnlyProperty); }
            set { SetValue(IsAllControlsReadOnlyProperty, value); }
        }

        /// <summary>
        /// 全部控件是否只读 DependencyProperty
        /// </summary>
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty =
            DependencyProperty.Register("IsAllControlsReadOnly", typeof(bool), typeof(CompPledgeRepoTradeElements), new PropertyMetadata(false));

        #endregion

        /// <summary>
        /// Overriding the key on a UserControl makes a style keyed by this type apply instead of
        /// the UserControl default.
        /// </summary>
        static CompPledgeRepoTradeElements()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompPledgeRepoTradeElements), new FrameworkPropertyMetadata(typeof(CompPledgeRepoTradeElements)));
        }
    }
}
