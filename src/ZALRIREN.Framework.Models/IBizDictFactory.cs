using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 业务数据字典工厂接口
    /// </summary>
    public interface IBizDictFactory
    {
        /// <summary>
        /// 创建业务数据字典
        /// </summary>
        /// <param name="bizDictType">业务数据字典类型</param>
        /// <param name="filter">过滤器</param>
        /// <param name="exceptFilter">反向过滤器</param>
        /// <returns>业务数据字典</returns>
        object CreateBizDict(BizDictEnum bizDictType, object filter = null, object exceptFilter = null);

        /// <summary>
        /// 创建业务数据字典
        /// </summary>
        /// <param name="bizDictType">业务数据字典类型</param>
        /// <param name="filter">过滤器</param>
        /// <param name="exceptFilter">反向过滤器</param>
        /// <returns>业务数据字典</returns>
        Dictionary<string, string> CreateStrongTypedBizDict(BizDictEnum bizDictType, object filter = null, object exceptFilter = null);
    }
}
