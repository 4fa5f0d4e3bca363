/*
 * Hosts a fixed-format pledge-repo order screen. InitCreateOrderViewData creates the screen's view
 * model and passes the same contexts and parameter to the child CompCreateOrder. It then loads
 * bond base info and makes the view model the DataContext. The dependency properties here have the
 * same names and defaults as the order panel's: enabled, not read-only, buttons visible, and a
 * cancel command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// PledgeRepoFixedFormatView.xaml 的交互逻辑
    /// </summary>
    public partial class PledgeRepoFixedFormatView : UserControl
    {
        private PledgeRepoFixedFormatViewModel _viewModel;

        public PledgeRepoFixedFormatView()
        {
            InitializeComponent();
        }

        public void InitCreateOrderViewData(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompPledgeRepoOrderParameter param)
        {
            // The view model receives this view, so it can reach the view's named children.
            _viewModel = new PledgeRepoFixedFormatViewModel( this, dataCenterContext, loggerContext);
            // The child order panel gets the caller's parameter, which sets its menu id and picks
            // its business type.
            this.CompCreateOrder.InitDataContext(dataCenterContext, loggerContext, param);
            // Runs before the DataContext is set, so bindings first see the view model after its
            // bond data has been loaded.
            _viewModel.InitBondBaseInfoViewData();
            this.DataContext = _viewModel;
        }

        public bool IsAllControlsEnable
        {
            // Default true.
            get { return (bool) GetValue(IsAllControlsEnableProperty); }
            set { SetValue(IsAllControlsEnableProperty, value); }
        }

        public bool IsAllControlsReadOnly
        {
            // Default false.
            get { return (bool) GetValue(IsAllControlsReadOnlyProperty); }
            set { SetValue(IsAllControlsReadOnlyProperty, value); }
        }

        public static readonly DependencyProperty IsAllControlsEnableProperty = DependencyProperty.Register(
            "IsAllControlsEnable", typeof(bool), typeof(PledgeRepoFixedFormatView), new PropertyMetadata(true));
        
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty = DependencyProperty.Register(
            "IsAllControlsReadOnly", typeof(bool), typeof(PledgeRepoFixedFormatView), new PropertyMetadata(false));

        public Visibility IsButtonVisibile
        {
            // Default Visible.
            get { return (Visibility)GetValue(IsButtonVisibileProperty); }
            set { SetValue(IsButtonVisibileProperty, value); }
        }
        
        public static readonly DependencyProperty IsButtonVisibileProperty =
            DependencyProperty.Register("IsButtonVisibile", typeof(Visibility), typeof(PledgeRepoFixedFormatView), new PropertyMetadata(Visibility.Visible));


        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelModifyCommand
        {
            // Default null until a command is assigned or bound.
            get => (ICommand)GetValue(CancelModifyCommandProperty);
            set => SetValue(CancelModifyCommandProperty, value);
        }

        /// <summary>
        /// 取消 Dependency Property
        /// </summary>
        public static readonly DependencyProperty CancelModifyCommandProperty =
            DependencyProperty.Register("CancelModifyCommand", typeof(ICommand), typeof(PledgeRepoFixedFormatView), new PropertyMetadata(null));
    }
}
