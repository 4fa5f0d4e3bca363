/*
 * Four int codes, numbered 0 through 3 in declaration order.
 */
namespace ZALRIREN.Framework.Models
{
    public struct SettleDateRuleType
    {
        public const int T0 = 0;
        public const int T1 = 1;
        public const int T2 = 2;
        public const int T3 = 3;
    }
}
