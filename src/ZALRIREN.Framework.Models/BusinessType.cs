/*
 * Business type codes are int constants 1 to 8 with no gaps. Being const, their values are copied
 * into calling assemblies when those are compiled.
 */
namespace ZALRIREN.Framework.Models
{
    public struct BusinessType
    {
        public const int BondTrade = 1;//现券交易
        public const int PledgeRepo = 2;//质押式回购
        public const int OutrightRepo = 3;//买断式回购
        public const int BondLending = 4;//债券借贷
        public const int SecurityMatch = 5;//证券配对
        public const int DistributionMatch = 6;//分销配对
        public const int CashMatch = 7;//资金配对
        public const int CreditLending = 8;//信用拆借
    }
}
