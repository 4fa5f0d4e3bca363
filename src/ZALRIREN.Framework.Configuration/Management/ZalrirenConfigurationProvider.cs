/*
 * Loads IConfig settings objects from JSON files under the application's Resource/Config folder
 * and caches one instance per type. GetConfig returns the cached object, or reads the file named
 * after the type on first request. SaveConfig writes a config to that same file name but leaves
 * the cache alone, so a later GetConfig returns the cached instance rather than re-reading the
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZALRIREN.Framework.Configuration.Management
{
    public interface IConfigurationProvider
    {
        T GetConfig<T>() where T : class, IConfig, new();

        void SaveConfig(IConfig config);
    }

    /// <summary>
    ///     <see cref="IConfig" /> json 文件实现
    /// </summary>
    public class ZalrirenConfigurationProvider : IConfigurationProvider
    {
        private const string BaseDirectory = "./Resource/Config/";
        /// <summary>
        /// Keyed by the type's full name, while files use the short name.
        /// </summary>
        private readonly Dictionary<string, IConfig> _config = new Dictionary<string, IConfig>();
        private readonly object _lock = new object();

        /// <summary>
        ///     依据 <typeparam name="T"> 类型获取配置 </typeparam> 的名字获取对应的配置 若配置文件已经加载完成 则直接返回内存
        ///     <para>否则加载配置到内存并返回缓存</para> 如果配置文件丢失则抛出 <exception cref="FileNotFoundException" />
        /// </summary>
        /// <typeparam name="T">将要获取的配置实体</typeparam>
        /// <returns>配置文件</returns>
        public T GetConfig<T>() where T : class, IConfig, new()
        {
            // The lock makes check, load and add one step, so concurrent first calls load a type
            // once; a missing file throws and nothing is cached.
            lock (_lock)
            {
                // For example, the key is the namespace-qualified DebugModeConfig name, but the
                // file read is DebugModeConfig.json.
                var key = typeof(T).ToString();
                if (_config.TryGetValue(key, out var obj)) return obj as T;

                var temp = LoadConfig<T>();
                _config.Add(key, temp);
                return temp;
            }
        }

        private static T LoadConfig<T>() where T : class, IConfig, new()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, BaseDirectory,
                typeof(T).Name + ".json");
            if (!File.Exists(path)) throw new FileNotFoundException("配置文件 " + path + " 丢失");

            return File.ReadAllText(path).DeserializeByNsj<T>();
        }

        public void SaveConfig(IConfig config)
        {
            var json = config.SerializeByNsj();
            var path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, BaseDirectory,
                config.GetType().Name + ".json");
            // Creates the folder if absent; an existing file is overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, json);
        }
    }
}
