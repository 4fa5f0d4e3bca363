using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompApprovalDetail.xaml 的交互逻辑: the approval log of the selected order, from the list's
    /// view model given as DataContext.
    /// </summary>
    public partial class CompApprovalDetail : UserControl
    {
        public CompApprovalDetail()
        {
            // It has no view model of its own and shows whatever DataContext the parent supplies.
            InitializeComponent();
        }
    }
}
