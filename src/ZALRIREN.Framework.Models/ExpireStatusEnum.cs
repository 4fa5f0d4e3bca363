/*
 * 到期 is 0 and 未到期 is 1, so default(ExpireStatusEnum) is 到期.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 到期
    /// </summary>
    public enum ExpireStatusEnum
    {
        到期 = 0,
        未到期 = 1,
    }

}
