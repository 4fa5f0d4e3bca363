/*
 * Holds an approval command for this order list as a dependency property, so a parent can bind its
 * ICommand here. The constructor only loads the XAML, and nothing in this class runs the command
 * or stores other state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompApprovalOrderList.xaml 的交互逻辑
    /// </summary>
    public partial class CompApprovalOrderList : UserControl
    {
        public CompApprovalOrderList()
        {
            InitializeComponent();
        }
        #region Dependency Properties
        #endregion Dependency Properties
        #region DataBinding Properties
        /// <summary>
        /// 审核指令命令
        /// </summary>
        public ICommand ApprovalCommand
        {
            // Reads through GetValue, so a bound, styled or locally set command is returned by
            // normal WPF precedence. The registered default is null.
            get
            {
                return (ICommand)GetValue(ApprovalCommandProperty);
            }
            set
            {
                SetValue(ApprovalCommandProperty, value);
            }
        }
        //ApprovalCommand
        public static readonly DependencyProperty ApprovalCommandProperty =
            DependencyProperty.Register("ApprovalCommand", typeof(ICommand), typeof(CompApprovalOrderList), new PropertyMetadata(null));
        #endregion DataBinding Properties
    }
}
