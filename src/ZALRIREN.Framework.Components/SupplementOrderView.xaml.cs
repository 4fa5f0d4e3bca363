/*
 * Hosts the order-entry panel and passes it the data center, logger and order parameters;
 * InitializeComponent runs first so that CompCreateOrder exists before it is set up.
 */
using System.Windows.Controls;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 订单补录、网页创建订单对话框的内容：按参数的 BusinessType 填好的下单面板
    /// </summary>
    public partial class SupplementOrderView : UserControl
    {
        public SupplementOrderView(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter param)
        {
            InitializeComponent();
            CompCreateOrder.InitDataContext(dataCenterContext, loggerContext, param);
        }
    }
}
