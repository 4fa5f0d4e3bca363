/*
 * Turns a BizDictEnum value into a lookup table by reading the matching static property of BizDict
 * through reflection, then narrowing the result with optional filters. CreateBizDict and
 * CreateStrongTypedBizDict both call the overridable DoCreateBizDict before filtering, so a
 * subclass that overrides DoCreateBizDict changes both. The strong-typed variant also converts int
 * keys to strings and never returns null.
 */
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 资源字典工厂基类
    /// </summary>
    public abstract class BizDictFactoryBase : IBizDictFactory
    {
        /// <summary>
        /// 创建业务资源字典。
        /// 可考虑以场景为纬度，重写本方法，以体现出不同公共资源之间的差异。
        /// </summary>
        /// <param name="bizDictType">业务资源字典类型</param>
        /// <returns>业务资源字典对象</returns>
        protected virtual object DoCreateBizDict(BizDictEnum bizDictType)
        {
            // This enum value is served from the QuoteMethod table with the QuoteMethod.UnDiffer
            // code passed as the exclusion filter.
            if (bizDictType == BizDictEnum.QuoteMethodWithoutUnDiffer)
            {
                dynamic quoteMethodDict = CreateBizDictByReflect(BizDictEnum.QuoteMethod);
                if (quoteMethodDict == null)
                {
                    return null;
                }
                return DictionaryExtensions.FilterDict(quoteMethodDict, null, new List<int>() { (int)QuoteMethod.UnDiffer });
            }

            return CreateBizDictByReflect(bizDictType);
        }

        /// <summary>
        /// 根据枚举通过反射创建相应的资源字典
        /// </summary>
        /// <param name="bizDictType">业务资源字典枚举</param>
        /// <returns>资源字典对象</returns>
        private object CreateBizDictByReflect(BizDictEnum bizDictType)
        {
            // 根据枚举类型确定对象不同
            string propertyName = bizDictType.GetDescription();

            // 通过反射获取相应属性
            PropertyInfo targetProperty = typeof(BizDict).GetProperty(propertyName);
            if (targetProperty == null)
            {
                return null;
            }
            // GetValue with a null target reads the static property, which runs its getter and so
            // fills in the defaults. A name that matches no public property yields null instead of
            // an exception.
            return targetProperty.GetValue(null);
        }

        /// <summary>
        /// 创建业务资源字典
        /// </summary>
        public object CreateBizDict(BizDictEnum bizDictType, object filter = null, object exceptFilter = null)
        {
            // Because bizDictObj is dynamic, the FilterDict call binds at run time to the table's
            // actual dictionary type.
            dynamic bizDictObj = DoCreateBizDict(bizDictType);
            if (bizDictObj == null)
            {
                return null;
            }
            return DictionaryExtensions.FilterDict(bizDictObj,filter,exceptFilter);
        }

        /// <summary>
        /// 创建强类型的业务资源字典
        /// </summary>
        public Dictionary<string, string> CreateStrongTypedBizDict(BizDictEnum bizDictType, object filter = null, object exceptFilter = null)
        {
            dynamic bizDictObj = DoCreateBizDict(bizDictType);
            dynamic bizDictObj2 = null;
            if (bizDictObj == null)
            {
                bizDictObj2 = null;
            }
            else
            {
                bizDictObj2 = DictionaryExtensions.FilterDict(bizDictObj, filter, exceptFilter);
            }

            dynamic targetDict = bizDictObj2;

            Dictionary<int, string> intKeyDict = targetDict as Dictionary<int, string>;
            if (intKeyDict != null)
            {
                // For example, int key 12 becomes "12". A null or unrecognized table falls through
                // to an empty dictionary.
                return intKeyDict.ToDictionary(x => x.Key.ToString(), x => x.Value);
            }
            Dictionary<string, string> strKeyDict = targetDict as Dictionary<string, string>;
            if (strKeyDict != null)
            {
                return strKeyDict;
            }
            return new Dictionary<string, string>();
        }
    }

}
