/*
 * Gives a pledge-repo order view its view model. InitDataContext wraps the given order and dialog
 * in a CommitCreatePledgeRepoInfoViewModel and makes it the DataContext. When the control loads,
 * keyboard focus moves to the element named Grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CommitCreatePledgeRepoInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class CommitCreatePledgeRepoInfoView : UserControl
    {
        private CommitCreatePledgeRepoInfoViewModel _viewModel;

        public CommitCreatePledgeRepoInfoView()
        {
            InitializeComponent();
        }

        public void InitDataContext(PledgeRepoOrder pledgeRepoOrderInfo, ZalrirenDialog dialog)
        {
            // Call this before bindings need data; until then DataContext is whatever the control
            // inherits from its parent.
            _viewModel = new CommitCreatePledgeRepoInfoViewModel(pledgeRepoOrderInfo , dialog);
            this.DataContext = _viewModel;

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, so focus returns to Grid each time the control is loaded
            // again.
            Keyboard.Focus(Grid);
        }
    }
}
