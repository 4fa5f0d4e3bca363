/*
 * Shared singleton factory that adds no rules of its own and returns whatever the base factory
 * builds.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 通用字典工厂
    /// </summary>
    public class CommonBizDictFactory : BizDictFactoryBase
    {
        public static CommonBizDictFactory Instance = new CommonBizDictFactory();
        protected override object DoCreateBizDict(BizDictEnum bizDictType)
        {
            return base.DoCreateBizDict(bizDictType);
        }
    }
}
