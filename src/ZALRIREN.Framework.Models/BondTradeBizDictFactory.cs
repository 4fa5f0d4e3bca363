/*
 * Supplies bond trade dictionaries through a shared singleton. It takes the base factory's
 * dictionary, swaps in bond-specific ones or trims keys for four types, and passes all others
 * through.
 */
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 现券交易字典工厂
    /// </summary>
    public class BondTradeBizDictFactory : BizDictFactoryBase
    {
        public static BondTradeBizDictFactory Instance = new BondTradeBizDictFactory();

        protected override object DoCreateBizDict(BizDictEnum bizDictType)
        {
            var allDict = base.DoCreateBizDict(bizDictType);

            switch (bizDictType)
            {
                case BizDictEnum.QuoteMethod:
                    return BizDict.BondQuoteMethodDict;
                case BizDictEnum.QuoteMethodWithoutUnDiffer:
                    if (allDict == null)
                    {
                        return null;
                    }
                    // Keeps every quote method except key 3, so keys 1, 2, 3 become 1, 2;
                    // EntrustDirection below instead keeps only keys 1 and 2. A null base result
                    // stays null.
                    return allDict.FilterDict(null, new List<int> { 3 });
                case BizDictEnum.SettleDateRule:
                    return BizDict.BondSettleDateRuleDict;
                case BizDictEnum.EntrustDirection:
                    if (allDict == null)
                    {
                        return null;
                    }
                    return allDict.FilterDict(new List<int> { 1, 2 });
                default:
                    return allDict;
            }
        }
    }
}
