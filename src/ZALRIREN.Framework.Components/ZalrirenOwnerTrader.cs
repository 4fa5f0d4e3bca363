/*
 * Templated control with no members of its own; the static constructor points the default style
 * key at this type so its theme style supplies the template.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 持有交易员搜索框
    /// </summary>
    public class ZalrirenOwnerTrader:Control
    {
        static ZalrirenOwnerTrader()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenOwnerTrader), new FrameworkPropertyMetadata(typeof(ZalrirenOwnerTrader)));
        }
        public ZalrirenOwnerTrader()
        {
           
        }
    }
}
