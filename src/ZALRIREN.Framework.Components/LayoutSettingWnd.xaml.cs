using System.Windows.Controls;
using ZALRIREN.Framework.BaseControls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// LayoutSettingWnd.xaml 的交互逻辑: the layout dialog, built by <see cref="LSWndBuilder" />; the
    /// view model closes it on OK or cancel.
    /// </summary>
    public partial class LayoutSettingWnd : ZalrirenWindow
    {
        public LayoutSettingWnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces any earlier right-panel content and returns this window so the builder can
        /// chain the calls.
        /// </summary>
        public LayoutSettingWnd AppendRightPanel(UserControl control)
        {
            RightPanel.Content = control;
            return this;
        }

        public LayoutSettingWnd AppendViewModel(LayoutSettingViewModel viewModel)
        {
            // OnTemplateSelectionChanged casts DataContext back to this type, so a selection
            // change before this call fails.
            DataContext = viewModel;
            viewModel.SetRootWin(this);
            return this;
        }

        /// <summary>
        /// Another template chosen: the view model shows its fields.
        /// </summary>
        private void OnTemplateSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((LayoutSettingViewModel)DataContext).ChangeTemplateCommand.Execute(null);
        }
    }
}
