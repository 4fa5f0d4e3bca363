using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 枚举的功能项和系统权限相关的属性功能
    /// </summary>
    public static class ServiceFunctionAttributeExtend
    {
        /// <summary>
        /// 私有的属性字典
        /// </summary>
        private static ConcurrentDictionary<Enum, EnumServiceFunctionAttribute> _authorityCache = new ConcurrentDictionary<Enum, EnumServiceFunctionAttribute>();

        /// <summary>
        /// 获取功能权限属性
        /// </summary>
        public static EnumServiceFunctionAttribute Get(this System.Enum value)
        {
            // The cache is keyed by the boxed enum value, so equal values of the same enum type
            // share one entry.
            if (_authorityCache.TryGetValue(value, out EnumServiceFunctionAttribute ret))
                return ret;

            // The cache is static and is never cleared here, so entries live for the process, with
            // one entry per distinct attributed enum value.
            var t = value.GetType();
            // GetField returns null for a value that has no named member, such as a combined flag
            // or an undefined number, and such a value yields null.
            var field = t.GetField(value.ToString());
            if (field != null && field.IsDefined(typeof(EnumServiceFunctionAttribute), true))
            {
                ret = (EnumServiceFunctionAttribute)field.GetCustomAttribute(typeof(EnumServiceFunctionAttribute), true);
                // TryAdd ignores a concurrent duplicate, and both threads return equal attributes.
                // A null result is never cached, so those lookups repeat the reflection each time.
                _authorityCache.TryAdd(value, ret);
                return ret;
            }
            // Null covers both an undefined value and a member without the attribute, and callers
            // cannot tell the two apart.
            return null;
        }
    }
}
