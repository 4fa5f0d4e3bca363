/*
 * Code-behind for the workbench view: it makes the workbench view model its own data context, and
 * builds one order list view model that the list, search bar and detail components share.
 */
using ZALRIREN.Framework.Components;
using Alnonex.Framework.Api;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Plugins.Approve.Views.ApprovalWorkbench
{
    /// <summary>
    /// ApprovalWorkbenchView.xaml 的交互逻辑
    /// </summary>
    public partial class ApprovalWorkbenchView : UserControl
    {
        private ApprovalWorkbenchPlugin _plugin;

        private  ApprovalWorkbenchViewModel _viewModel;
        public ApprovalWorkbenchView(ApprovalWorkbenchPlugin plugin)
        {
            InitializeComponent();
            _plugin = plugin;
            _viewModel = new ApprovalWorkbenchViewModel(this, plugin);
            this.DataContext = _viewModel;            
            InitCompViewModels();
        }

        private void InitCompViewModels()
        {
            // One shared instance lets the search bar and detail act on the same list state; the
            // list's context must be set first, because the other two copy it.
            CompApprovalOrderList.DataContext = new CompApprovalOrderListViewModel(CompApprovalOrderList, _plugin._context, _plugin._dataCenterContext,
                            _plugin._coreContext, _plugin._loggerContext);
            CompApprovalSearchBar.DataContext = CompApprovalOrderList.DataContext;
            CompApprovalDetail.DataContext = CompApprovalOrderList.DataContext;
        }

        private void ZalrirenTabControl_Collapsed(object sender, RoutedEventArgs e)
        {
            // When the tab control collapses, this row shrinks to fit its content.
            RowFour.Height = GridLength.Auto;
        }
    }
}
