/*
 * Provides a WPF user control whose bindable properties set the grid's selection mode, the content
 * shown on the left, whether the send button is visible, and the commands for opening an order and
 * sending a quote. Its data context is not set in the constructor; it is created only when a
 * caller passes the four contexts to InitDataContext. That method builds the view model and hands
 * it this control as its first argument.
 */
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompCombOrderSummary.xaml 的交互逻辑
    /// </summary>
    public partial class CompCombOrderSummary : UserControl
    {
        #region  //依赖属性

        public SelectionMode GridSelectionMode
        {
            get { return (SelectionMode)GetValue(GridSelectionModeProperty); }
            set { SetValue(GridSelectionModeProperty, value); }
        }
        /// <summary>
        /// The registered default is Extended, so several rows can be selected unless a binding or
        /// caller sets another mode.
        /// </summary>
        public static readonly DependencyProperty GridSelectionModeProperty =
            DependencyProperty.Register("GridSelectionMode",
                                        typeof(SelectionMode),
                                        typeof(CompCombOrderSummary), new PropertyMetadata(SelectionMode.Extended));


        /// <summary>
        /// 打开订单命令
        /// </summary>
        public ICommand OpenOrderDetailCommand
        {
            get { return (ICommand)GetValue(OpenOrderDetailCommandProperty); }
            set { SetValue(OpenOrderDetailCommandProperty, value); }
        }
        /// <summary>
        /// The default is null, so no command runs until a binding or caller supplies one.
        /// </summary>
        public static readonly DependencyProperty OpenOrderDetailCommandProperty =
            DependencyProperty.Register("OpenOrderDetailCommand", typeof(ICommand), typeof(CompCombOrderSummary), new PropertyMetadata(null));



        /// <summary>
        /// 左侧内容
        /// </summary>
        public object LeftContent
        {
            get { return GetValue(LeftContentProperty); }
            set { SetValue(LeftContentProperty, value); }
        }
        public static readonly DependencyProperty LeftContentProperty =
            DependencyProperty.Register("LeftContent", typeof(object), typeof(CompCombOrderSummary), new PropertyMetadata(null)); 

        /// <summary>
        /// 发送询价按钮是否可视
        /// </summary>
        public Visibility SendButtonVisibile
        {
            get { return (Visibility)GetValue(SendButtonVisibileProperty); }
            set { SetValue(SendButtonVisibileProperty, value); }
        }
        /// <summary>
        /// The default is Visible, so the send button shows unless it is set to Collapsed or
        /// Hidden.
        /// </summary>
        public static readonly DependencyProperty SendButtonVisibileProperty =
            DependencyProperty.Register("SendButtonVisibile", typeof(Visibility), typeof(CompCombOrderSummary), new PropertyMetadata(Visibility.Visible));




        /// <summary>
        /// 发送询价命令
        /// </summary>
        public ICommand SendQuoteCommand
        {
            get { return (ICommand)GetValue(SendQuoteCommandProperty); }
            set { SetValue(SendQuoteCommandProperty, value); }
        }
        /// <summary>
        /// Metadata built with no arguments leaves the default value null, the same as the
        /// open-order command.
        /// </summary>
        public static readonly DependencyProperty SendQuoteCommandProperty =
            DependencyProperty.Register("SendQuoteCommand", typeof(ICommand), typeof(CompCombOrderSummary), new FrameworkPropertyMetadata());
        #endregion

        public CompCombOrderSummary()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Each call assigns a new view model to DataContext and replaces whatever context was set
        /// or inherited before.
        /// </summary>
        public void InitDataContext(IDataCenterContext dataCenterContext, ICoreContext coreContext, Alnonex.Framework.Api.ILoggerContext loggerContext, Alnonex.Framework.Api.IContext context)
        {
            DataContext = new CompCombOrderSummaryViewModel(this,dataCenterContext,coreContext,loggerContext,context);
        }

    }
}
