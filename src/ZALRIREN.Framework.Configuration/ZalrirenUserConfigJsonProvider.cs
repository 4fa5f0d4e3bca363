/*
 * Keeps a single UserConfig in memory, read lazily from UserData/userconfig.json on the first Get,
 * and writes it back on Save.
 */
using System;
using System.IO;
using ZALRIREN.Framework.Configuration.Management;

namespace ZALRIREN.Framework.Configuration
{
    /// <summary>
    ///     <see cref="UserConfig" />json文件实现
    /// </summary>
    public class ZalrirenUserConfigJsonProvider : IUserConfigProvider
    {
        /// <summary>
        /// Holds the full relative file path, not a folder; Save takes the directory from it.
        /// </summary>
        private const string BaseDirectory = "./UserData/userconfig.json";
        private UserConfig _config;

        /// <summary>
        ///     获取此时内存中的配置
        ///     <para>如果内存配置没有加载 则先加载配置</para>
        /// </summary>
        /// <returns></returns>
        public UserConfig Get()
        {
            // Save serializes this field directly, so Get must be called first for Save to write
            // the loaded or default config.
            if (_config == null) _config = LoadConfig();

            return _config;
        }

        public void Save()
        {
            var json = _config.SerializeByNsj();
            var path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, BaseDirectory);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, json);
        }


        private UserConfig LoadConfig()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, BaseDirectory);
            if (File.Exists(path)) return File.ReadAllText(path).DeserializeByNsj<UserConfig>();

            // 如果配置丢失 则重新设置默认
            return new UserConfig();
        }
    }
}
