/*
 * Five int codes, numbered 1 through 5 in declaration order.
 */
namespace ZALRIREN.Framework.Models
{
    public struct Intermediary
    {
        public const int TP = 1;
        public const int BGC = 2;
        public const int PA = 3;
        public const int XT = 4;
        public const int GJ = 5;
    }
}
