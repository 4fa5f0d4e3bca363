/*
 * Gives a parent a place to bind an approval command to this list. ApprovalCommand is a dependency
 * property, and the constructor only loads the XAML. The code here stores the command but never
 * runs it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompApprovalBaseDataList.xaml 的交互逻辑
    /// </summary>
    public partial class CompApprovalBaseDataList : UserControl
    {
        public CompApprovalBaseDataList()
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
            // GetValue and SetValue go through the WPF property system, so the value can come from
            // a binding, a style or a local set. It stays null until something supplies a command.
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
            DependencyProperty.Register("ApprovalCommand", typeof(ICommand), typeof(CompApprovalBaseDataList), new PropertyMetadata(null));
        #endregion DataBinding Properties   
    }
}
