/*
 * String option codes "0" to "4", where NoOption is "0", unlike MarketMakerType.
 */
namespace ZALRIREN.Framework.Models
{
    public struct OptionType
    {
        public const string NoOption = "0";
        public const string Redeemable = "1";
        public const string Puttable = "2";
        public const string Convertible = "3";
        public const string CouponOption = "4";
    }
}
