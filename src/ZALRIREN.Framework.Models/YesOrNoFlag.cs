/*
 * Yes is 1 and No is 0, so an unset int reads as No.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 是否
    /// </summary>
    public struct YesOrNoFlag
    {
        public const int Yes = 1;
        public const int No = 0;
    }
}
