/*
 * A home-page wrapper around an order-creation control. InitDataContext deserializes a fixed bond
 * order from a JSON literal and wraps it in a create-order parameter. It then passes that
 * parameter, with the data-center and logger contexts, to the nested CompCreateOrder, so the form
 * opens prefilled with the same order on every call.
 */
using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompCreateOrderForHomePage.xaml 的交互逻辑
    /// </summary>
    public partial class CompCreateOrderForHomePage : UserControl
    {
        public CompCreateOrderForHomePage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="dataCenterContext"></param>
        /// <param name="loggerContext"></param>
        public void InitDataContext(IDataCenterContext dataCenterContext,ILoggerContext loggerContext)
        {
            // Every field is a literal, so each call yields identical values; bondInfo is a nested
            // object carrying the bond details.
            var testOrder = @"{
                    ""bondInfo"": {
                    ""inbkQuoteMethod"": 3,
                    ""maturityYield"": 0.026703,
                    ""parvalueTotal"": 30000000.0,
                    ""settleDateRule"": 1,
                  },
                  ""entrustDirection"": 1,
                  ""marketNo"": 31,
                  ""tradePlatformId"": 8,
                  ""securityCode"": ""104500"",
                  ""securityName"": ""19安徽债01"",
                  ""orderQuantity"": 300000.0,
                  ""businType"": 1, 
                    ""clearType"":1,
                }";
            var hsBondOrder = JsonUtil.DeserializeByNsj<BondOrder>(testOrder);
            // Only the business type and the order carry values; the other positional arguments
            // are zero or null.
            CompCreateOrModifyOrderParameter compCreateOrModifyParameter = new CompCreateOrModifyOrderParameter(0, BusinessType.WebCreateOrder, null, 0, null, hsBondOrder);
            CompCreateOrder.InitDataContext(dataCenterContext, loggerContext, compCreateOrModifyParameter);
        }
    }
}
