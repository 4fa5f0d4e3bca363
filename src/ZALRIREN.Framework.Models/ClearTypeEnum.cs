/*
 * A struct of int constants, not an enum type: FullPrice is 1 and NetPrice is 2.
 */
namespace ZALRIREN.Framework.Models
{
    public struct ClearTypeEnum
    {
        public const int FullPrice = 1; //全价结算
        public const int NetPrice = 2; //净价结算
    }
}
