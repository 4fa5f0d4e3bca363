/*
 * Adds nothing to CompTradeElements but its own default style key, so the theme can give it a
 * separate template.
 */
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 买断式回购交易要素：下单面板的要素录入部分，含备注框 PartName_Remark
    /// </summary>
    public class CompBuyoutRepoTradeElements : CompTradeElements
    {
        static CompBuyoutRepoTradeElements()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompBuyoutRepoTradeElements), new FrameworkPropertyMetadata(typeof(CompBuyoutRepoTradeElements)));
        }
    }
}
