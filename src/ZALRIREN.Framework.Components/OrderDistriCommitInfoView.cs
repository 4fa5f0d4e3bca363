/*
 * A dialog view whose data comes from a view model built from an order and a dialog.
 * InitDataContext must be called after construction, because this class sets no DataContext before
 * then.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components

{
    /// <summary>
    /// OrderDistriCommitInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderDistriCommitInfoView : UserControl
    {
        private OrderDistriCommitInfoViewModel _viewModel;
        public OrderDistriCommitInfoView()
        {
            InitializeComponent();
        }
        public void InitDataContext(OrderDistriOrder bondOrderInfo, ZalrirenDialog dialog)
        {
            // Each call replaces the previous view model.
            this._viewModel = new OrderDistriCommitInfoViewModel(bondOrderInfo, dialog);
            this.DataContext = this._viewModel;
        }
    }
}
