using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 可用资金面板：质押式回购固定格式视图上的位置；数据中心尚无资金数据，面板为空
    /// </summary>
    public class CompCashAvailable : UserControl
    {
    }
}
