/*
 * Persisted per-user state; the starred menu list starts empty for new users.
 */
using System.Collections.Generic;

namespace ZALRIREN.Framework.Configuration.UserData
{
    /// <summary>
    ///     类似配置 用于存储用户数据（持久化存储用户上下文）
    /// </summary>
    public sealed class UserData
    {
        public ICollection<string> StaredMenus { get; set; } = new List<string>();
    }
}
