/*
 * Supplies exchange pledged repo dictionaries through a shared singleton. It starts from the base
 * factory's dictionary and narrows two types by key; all others are returned as the base built
 * them.
 */
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 交易所质押式回购字典工厂
    /// </summary>
    public class ExchangeAgreeRepoBizDictFactory : BizDictFactoryBase
    {
        public static ExchangeAgreeRepoBizDictFactory Instance = new ExchangeAgreeRepoBizDictFactory();

        protected override object DoCreateBizDict(BizDictEnum bizDictType)
        {
            var allDict = base.DoCreateBizDict(bizDictType);

            switch (bizDictType)
            {
                // Keeps only keys 1 and 2; QuoteMethodWithoutUnDiffer below drops key 3 instead. A
                // null base result is returned as null.
                case BizDictEnum.MarketType:
                    if (allDict == null)
                    {
                        return null;
                    }

                    //只展示起始交易日、到期换券日的选项
                    return allDict.FilterDict(new List<int> { 1, 2 });
                case BizDictEnum.QuoteMethodWithoutUnDiffer:
                    if (allDict == null)
                    {
                        return null;
                    }

                    //过滤不区分
                    return allDict.FilterDict(null, new List<int> { 3 });
                default:
                    break;
            }

            return allDict;
        }
    }
}
