/*
 * Members start at 1, so default(TradeDirectionEnum), which is 0, matches no named member.
 */
namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 交易方向枚举
    /// </summary>
    public enum TradeDirectionEnum : int
    {
        买入 = 1,

        卖出 = 2
    }
}
