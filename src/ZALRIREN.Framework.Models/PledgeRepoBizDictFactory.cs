using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 质押券回购业务资源字典工厂
    /// </summary>
    public class PledgeRepoBizDictFactory : BizDictFactoryBase
    {

        /// <summary>
        /// 创建相应的业务资源字典
        /// </summary>
        /// <param name="bizDictType">业务资源字典类型</param>
        /// <returns>业务资源字典对象</returns>
        protected override object DoCreateBizDict(BizDictEnum bizDictType)
        {

            // The base result is read first but is used only in the EntrustDirection and default
            // branches. The cases above it return BizDict tables directly.
            dynamic bizDictObj = base.DoCreateBizDict(bizDictType);
            switch (bizDictType)
            {
                case BizDictEnum.SettleDateRule:
                    // The base lookup for this type would give the full T+0 to T+3 table. This
                    // case limits it to T+0 and T+1.
                    return BizDict.BondSettleDateRuleDict; // 只传入T0和T1
                case BizDictEnum.TargetType:
                     return BizDict.TargetTypeDict; // 只传入绝对金额和绝对数量
                case BizDictEnum.PriceMode:
                    return BizDict.PriceModeDict; // 只传入全天市价和优于限价 
                case BizDictEnum.EntrustDirection:
                    // For EntrustDirection the base result only acts as a gate. A null base result
                    // gives null; otherwise the repo table is filtered whatever the base returned.
                    if (bizDictObj == null)
                    {
                        return null;
                    }
                    // Only codes 3 and 4 are kept; they are the repo directions, which
                    // RepoDirectionDict holds.
                    return DictionaryExtensions.FilterDict(BizDict.RepoDirectionDict, new List<int>() { 3, 4 }, null);  // 只传入正回购和逆回购
                default:
                    // Any other type gets the base result unchanged, including null.
                    return bizDictObj;
            }
        }

        /// <summary>
        /// 单例
        /// </summary>
        public static PledgeRepoBizDictFactory Instance = new PledgeRepoBizDictFactory();
    }
}
