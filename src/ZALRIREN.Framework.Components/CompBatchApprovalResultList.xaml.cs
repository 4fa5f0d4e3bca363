/*
 * The constructor only builds the control from its XAML; no properties, state or event handlers
 * are defined here.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompBatchApprovalResultList.xaml 的交互逻辑
    /// </summary>
    public partial class CompBatchApprovalResultList : UserControl
    {
        public CompBatchApprovalResultList()
        {
            InitializeComponent();
        }
    }
}
