/*
 * Hosts the quote statistics view. Its dependency properties let a parent set or bind the grid's
 * selection mode, a command for opening one quote's details, a command for sending quotes, a
 * left-hand content slot and the send button's visibility. The control holds no logic of its own.
 * InitDataContext must run after construction to attach a view model built from the control itself
 * and four context objects, and bindings against DataContext resolve only once it has.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility.Wpf;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 报价统计
    /// </summary>
    public partial class CompQuoteOrderSummary : UserControl
    {
        /// <summary>
        /// 数据表格选定模式.
        /// </summary>
        public SelectionMode GridSelectionMode
        {
            get
            {
                // Reads through the dependency property system, so the result is whatever a
                // binding, style or local value supplies, or Extended when none does.
                return (SelectionMode)this.GetValue(GridSelectionModeProperty);
            }
            set
            {
                // Writing through SetValue instead of a field lets bindings and change
                // notification see the new mode.
                this.SetValue(GridSelectionModeProperty, value);
            }
        }
        /// <summary>
        /// 数据表格选定模式.
        /// </summary>
        public static readonly DependencyProperty GridSelectionModeProperty =
            DependencyProperty.Register("GridSelectionMode", typeof(SelectionMode), typeof(CompQuoteOrderSummary), new PropertyMetadata(SelectionMode.Extended));

        /// <summary>
        /// 双击打开单一报价对应的报价详情
        /// </summary>
        public ICommand OpenOrderDetailCommand
        {
            get
            {
                // The default is null, so whatever invokes this command has to allow for none
                // being set.
                return (ICommand)this.GetValue(OpenOrderDetailCommandProperty);
            }
            set
            {
                this.SetValue(OpenOrderDetailCommandProperty, value);
            }
        }
        /// <summary>
        /// 双击打开单一报价对应的报价详情
        /// </summary>
        public static readonly DependencyProperty OpenOrderDetailCommandProperty =
            DependencyProperty.Register("OpenOrderDetailCommand", typeof(ICommand), typeof(CompQuoteOrderSummary), new PropertyMetadata(null));

        /// <summary>
        /// 左侧区.
        /// </summary>
        public object LeftContent
        {
            get
            {
                // Typed as object so either a visual element or plain data can fill the left area;
                // null by default.
                return this.GetValue(LeftContentProperty);
            }
            set
            {
                this.SetValue(LeftContentProperty, value);
            }
        }
        /// <summary>
        /// 左侧区.
        /// </summary>
        public static readonly DependencyProperty LeftContentProperty =
            DependencyProperty.Register("LeftContent", typeof(object), typeof(CompQuoteOrderSummary), new PropertyMetadata(null));

        /// <summary>
        /// 发送按钮是否可见
        /// </summary>
        public Visibility SendButtonVisibile
        {
            // Defaults to Visible; Collapsed also frees the button's layout space, whereas Hidden
            // keeps it.
            get { return (Visibility)GetValue(SendButtonVisibileProperty); }
            set { SetValue(SendButtonVisibileProperty, value); }
        }
        /// <summary>
        /// 发送按钮是否可见
        /// </summary>
        public static readonly DependencyProperty SendButtonVisibileProperty =
            DependencyProperty.Register("SendButtonVisibile", typeof(Visibility), typeof(CompQuoteOrderSummary), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 发送报价
        /// </summary>
        public ICommand SendQuoteCommand
        {
            get
            {
                // Null by default; its metadata carries no framework flags, so it behaves like the
                // other command property.
                return (ICommand)GetValue(SendQuoteCommandProperty);
            }
            set
            {
                SetValue(SendQuoteCommandProperty, value);
            }
        }
        /// <summary>
        /// 发送报价
        /// </summary>
        public static readonly DependencyProperty SendQuoteCommandProperty =
            DependencyProperty.Register("SendQuoteCommand", typeof(ICommand), typeof(CompQuoteOrderSummary), new FrameworkPropertyMetadata(null));


        /// <summary>
        /// 构造函数
        /// </summary>
        public CompQuoteOrderSummary()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化数据上下文
        /// </summary>
        /// <param name="dataCenterContext"></param>
        /// <param name="coreContext"></param>
        /// <param name="loggerContext"></param>
        /// <param name="context"></param>
        public void InitDataContext(IDataCenterContext dataCenterContext,Core.ICoreContext coreContext, ILoggerContext loggerContext, IContext context)
        {
            // Passing this lets the view model reach the control; each call builds a new view
            // model and replaces the previous DataContext.
            DataContext = new CompQuoteOrderSummaryViewModel(this, dataCenterContext, coreContext, loggerContext, context);
        }
    }

}
