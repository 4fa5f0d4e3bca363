/*
 * Market maker kinds as string codes "1" to "4", with NotMarketMaker taking "1" rather than "0".
 */
namespace ZALRIREN.Framework.Models
{
    public struct MarketMakerType
    {
        public const string NotMarketMaker = "1";
        public const string BondMarketMaker = "2"; //债券做市商
        public const string TryMarketMakerSynthesis = "3"; //试点综合做市商
        public const string TryMarketMakerSpecial = "4"; //试点特色做市商
    }
}
