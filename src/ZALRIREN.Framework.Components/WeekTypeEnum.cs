/*
 * Values 1 and 2 are explicit, so an unset field's default of 0 matches no member.
 */
namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 周类型
    /// </summary>
    public enum WeekTypeEnum : int
    {
        本周 = 1,
        下周 = 2
    }
}
