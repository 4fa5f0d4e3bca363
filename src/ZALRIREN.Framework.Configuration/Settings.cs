using ZALRIREN.Framework.Configuration.Management;

namespace ZALRIREN.Framework.Configuration
{
    /// <summary>
    /// Loaded from WebApplicationConfig.json, since the provider names the file after the class;
    /// renaming the class needs the file renamed too.
    /// </summary>
    public class WebApplicationConfig : IConfig
    {
        public string WebApplicationBaseUrl { get; set; }

        /// <summary>
        /// Nullable so a file without this key deserializes to null, telling "not set" apart from
        /// false.
        /// </summary>
        public bool? AllowDevTools { get; set; }
    }

    /// <summary>
    /// Read from AutoUpdateConfig.json by class name; a missing file makes GetConfig throw rather
    /// than fall back to defaults.
    /// </summary>
    public class AutoUpdateConfig : IConfig
    {
        /// <summary>
        /// 是否启动自动更新
        ///  
        /// </summary>
        public bool IsAutoUpdate { get; set; }

        /// <summary>
        /// Http服务器地址
        /// <remarks>更新应用程序的服务器地址</remarks>
        /// </summary>       
        public string HttpServer { get; set; }

        /// <summary>
        /// 自动更新策略
        /// <para>1,手动更新;2,自动更新;3,强制自动更新</para>
        /// </summary>
        public int UpdateMode { get; set; }

        /// <summary>
        /// 主程序名
        /// </summary>
        public string MainAppName { get; set; }

        /// <summary>
        /// 自动升级器的名称
        /// </summary>
        public string UpdaterAppName { get; set; }

        /// <summary>
        /// 日志目录
        /// </summary>
        public string LogDir { get; set; }

        /// <summary>
        /// 是否快速比较关键文件
        /// </summary>
        public bool IsQuickComparison { get; set; }

        /// <summary>
        /// 工作目录
        /// </summary>
        public string WorkingPath { get; set; }

        /// <summary>
        /// 下载目录
        /// </summary>
        public string DownLoadPath { get; set; }

        /// <summary>
        /// 主题名称
        /// </summary>
        public string ThemeName { get; set; }

        /// <summary>
        /// 是否开启模块更新
        /// </summary>
        public bool IsModuleUpdate { get; set; }
    }
}
