/*
 * Shows commit information for a bond order: InitDataContext builds a CommitInfoViewModel from the
 * order and the dialog and makes it the binding source, and once the control has loaded, keyboard
 * focus moves to the element named Grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.FCClientInfrastructure;
using ZALRIREN.Framework.BaseControls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CommitInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class CommitInfoView : UserControl
    {
        private CommitInfoViewModel _viewModel;

        public CommitInfoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call creates a new view model and replaces DataContext, so bindings switch to the
        /// latest order and dialog.
        /// </summary>
        public void InitDataContext(BondOrder bondOrderInfo, ZalrirenDialog dialog)
        {
            _viewModel = new CommitInfoViewModel(bondOrderInfo, dialog);
            DataContext = _viewModel;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(Grid);
        }
    }
}
