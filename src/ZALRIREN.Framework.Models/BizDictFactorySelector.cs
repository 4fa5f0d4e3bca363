/*
 * Maps a BizDictFactoryEnum scenario to the singleton factory that serves its lookup tables,
 * falling back to the common factory for any value not listed.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 业务资源字典工厂选择器
    /// </summary>
    public class BizDictFactorySelector
    {
        /// <summary>
        /// 创建业务资源字典工厂
        /// </summary>
        /// <param name="bizDictFactoryEnum">业务资源字典工厂枚举</param>
        /// <returns>业务资源字典工厂接口</returns>
        public IBizDictFactory CreateBizDictFactory(BizDictFactoryEnum bizDictFactoryEnum)
        {
            switch (bizDictFactoryEnum)
            {
                case BizDictFactoryEnum.BondTrade:
                    return BondTradeBizDictFactory.Instance;
                case BizDictFactoryEnum.Pledge:
                    return PledgeRepoBizDictFactory.Instance;
                case BizDictFactoryEnum.Distribution:
                    // Distribution shares the bond trade factory, so both scenarios get the same
                    // tables.
                    return BondTradeBizDictFactory.Instance;
                case BizDictFactoryEnum.ExchangeAgreeRepo:
                    return ExchangeAgreeRepoBizDictFactory.Instance;
                default:
                    return CommonBizDictFactory.Instance;
            }
        }

        /// <summary>
        /// Shared instance; CreateBizDictFactory keeps no state.
        /// </summary>
        public static BizDictFactorySelector Instance = new BizDictFactorySelector();
    }
}
