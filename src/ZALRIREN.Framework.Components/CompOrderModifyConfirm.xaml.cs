/*
 * Code-behind of the order-modify confirmation view; its constructor only builds the XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 修改订单确认：改动的交易要素（修改前、修改后）和修改原因
    /// </summary>
    public partial class CompOrderModifyConfirm : UserControl
    {
        public CompOrderModifyConfirm()
        {
            InitializeComponent();
        }
    }
}
