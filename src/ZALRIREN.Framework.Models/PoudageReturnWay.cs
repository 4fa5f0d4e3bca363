/*
 * Three int codes starting at 1, so a value of 0 matches none of them.
 */
namespace ZALRIREN.Framework.Models
{
    public struct PoudageReturnWay
    {
        public const int NonePoudageReturn = 1; //不予返还
        public const int PartPoudageReturn = 2; //部分返还
        public const int OtherWayPoudageReturn = 3; //其他方式
    }
}
