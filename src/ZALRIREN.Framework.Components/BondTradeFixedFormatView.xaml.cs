using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure;
using Alnonex.Framework.Api;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// BondTradeFixedFormatView.xaml 的交互逻辑
    /// </summary>
    public partial class BondTradeFixedFormatView : UserControl
    {
        /// <summary>
        /// This stays null until InitCreateOrderViewData runs, so the view has no DataContext
        /// before that call.
        /// </summary>
        private BondTradeFixedFormatViewModel _viewModel;
        public BondTradeFixedFormatView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化新建指令数据
        /// </summary>
        /// <param name="dataCenterContext"></param>
        /// <param name="loggerContext"></param>
        /// <param name="param">指令新建/修改参数，如果为新建指令传null</param>
        public void InitCreateOrderViewData(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter param)
        {
            // The view model is created before the child controls are initialized, so it exists
            // when InitBondBaseInfoViewData runs.
            _viewModel = new BondTradeFixedFormatViewModel(this, dataCenterContext, loggerContext);
            //创建指令头中发行方、交易对手、交易方式控件View，初始化该3个控件数据源
            CompCreateOrder.InitDataContext(dataCenterContext, loggerContext, param);
            // Base bond info is loaded before DataContext is assigned, so bindings see filled data
            // on their first evaluation rather than re-evaluating on partial state.
            _viewModel.InitBondBaseInfoViewData();
            // Setting DataContext after the order-header control is initialized keeps that child's
            // own DataContext, set by InitDataContext, from being replaced through inheritance
            // first.
            DataContext = _viewModel;
            //初始化相关持仓信息
            CompBondPosition.InitViewModel(dataCenterContext, loggerContext, null);
        }
        #region Dependency Properties
        /// <summary>
        /// 是否允许用户在该控件内输入
        /// </summary>
        public bool IsAllControlsEnable
        {
            get
            {
                // This defaults to true, so input is allowed unless a host sets it to false.
                return (bool)GetValue(IsAllControlsEnableProperty);
            }
            set
            {
                SetValue(IsAllControlsEnableProperty, value);
            }
        }
        // Using a DependencyProperty as the backing store for IsAllControlsEnable.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsAllControlsEnableProperty =
            DependencyProperty.Register("IsAllControlsEnable", typeof(bool), typeof(BondTradeFixedFormatView), new PropertyMetadata(true));


        /// <summary>
        /// 该控件内所有控件是否只读
        /// </summary>
        public bool IsAllControlsReadOnly
        {
            get
            {
                // This defaults to false, so the form is editable unless a host marks it
                // read-only.
                return (bool)GetValue(IsAllControlsReadOnlyProperty);
            }
            set
            {
                SetValue(IsAllControlsReadOnlyProperty, value);
            }
        }
        // Using a DependencyProperty as the backing store for IsAllControlsReadOnly.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty =
            DependencyProperty.Register("IsAllControlsReadOnly", typeof(bool), typeof(BondTradeFixedFormatView), new PropertyMetadata(false));

        /// <summary>
        /// 底部按钮模块是否可见
        /// </summary>
        public Visibility IsButtonVisibile
        {
            get
            {
                // The button area is visible by default; a host sets Collapsed or Hidden to reuse
                // the form for display only.
                return (Visibility)GetValue(IsButtonVisibileProperty);
            }
            set
            {
                SetValue(IsButtonVisibileProperty, value);
            }
        }
        // Using a DependencyProperty as the backing store for IsButtonVisibile.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsButtonVisibileProperty =
            DependencyProperty.Register("IsButtonVisibile", typeof(Visibility), typeof(BondTradeFixedFormatView), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 取消修改指令命令
        /// </summary>
        public ICommand CancelModifyCommand
        {
            get
            {
                // This defaults to null, so a cancel button bound to it does nothing until a host
                // supplies a command.
                return (ICommand)GetValue(CancelModifyCommandProperty);
            }
            set
            {
                SetValue(CancelModifyCommandProperty, value);
            }
        }
        // Using a DependencyProperty as the backing store for CancelModifyCommand.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CancelModifyCommandProperty =
            DependencyProperty.Register("CancelModifyCommand", typeof(ICommand), typeof(BondTradeFixedFormatView), new PropertyMetadata(null));
        #endregion Dependency Properties

    }
}
