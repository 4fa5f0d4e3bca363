/*
 * 外部 is 0 and 内部 is 1 by position, so the default is 外部.
 */
namespace ZALRIREN.Framework.Models
{
    public enum TradeRivalOriginEnum
    {
        外部,
        内部
    }
}
