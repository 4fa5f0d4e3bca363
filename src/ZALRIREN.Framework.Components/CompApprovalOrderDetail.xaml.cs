/*
 * The constructor only builds the control from its XAML; the class keeps no state and defines no
 * handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompApprovalOrderDetail.xaml 的交互逻辑
    /// </summary>
    public partial class CompApprovalOrderDetail : UserControl
    {
        public CompApprovalOrderDetail()
        {
            InitializeComponent();
        }
    }
}
