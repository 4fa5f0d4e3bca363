namespace ZALRIREN.Framework.Configuration
{
    public interface IUserConfigProvider
    {
        /// <summary>
        ///     获取配置
        /// </summary>
        /// <returns></returns>
        UserConfig Get();

        /// <summary>
        /// Persists the instance held in memory, so call Get first.
        /// </summary>
        void Save();
    }

    /// <summary>
    ///     简单用户配置  用于保存界面状态
    /// </summary>
    public class UserConfig
    {
        /// <summary>
        /// Null when the file is missing or lacks the key.
        /// </summary>
        public string UserName { get; set; }  
    }
}
