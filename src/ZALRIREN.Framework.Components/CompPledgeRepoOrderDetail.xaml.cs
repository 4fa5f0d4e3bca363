using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompPledgeRepoOrderDetail.xaml 的交互逻辑: a pledge repo order and its pledged bonds shown
    /// read-only from the ApprovalOrder given as DataContext.
    /// </summary>
    public partial class CompPledgeRepoOrderDetail : UserControl
    {
        public CompPledgeRepoOrderDetail()
        {
            // Loads the XAML only; nothing appears until the host sets DataContext.
            InitializeComponent();
        }
    }
}
