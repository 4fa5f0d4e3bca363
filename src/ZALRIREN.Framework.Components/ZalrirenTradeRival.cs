using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 交易对手
    /// </summary>
    public class ZalrirenTradeRival:Control
    {
        /// <summary>
        /// Points the default style key at this type so its theme style supplies the template.
        /// </summary>
        static ZalrirenTradeRival()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenTradeRival), new FrameworkPropertyMetadata(typeof(ZalrirenTradeRival)));
        }
        public ZalrirenTradeRival()
        {
            
        }
    }
}
