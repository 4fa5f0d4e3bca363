/*
 * Loads and saves each user's UserData as a file named after the user inside a folder of the same
 * name, for example UserData/u1/u1.json under the application base, and caches one object per user
 * name. GetUserData hands out the cached instance. Callers therefore change that shared object and
 * pass it to SaveUserData to persist it. A user without a file gets a fresh empty UserData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZALRIREN.Framework.Configuration.Management;

namespace ZALRIREN.Framework.Configuration.UserData
{
    public interface IUserDataProvider
    {
        UserData GetUserData(string user);

        void SaveUserData(string user, UserData userData);
    }

    /// <summary>
    ///     <see cref="UserData" /> json文件提供
    /// </summary>
    public class ZalrirenUserDataJsonProvider : IUserDataProvider
    {
        private const string BaseDirectory = "./UserData/";
        private readonly Dictionary<string, UserData> _config = new Dictionary<string, UserData>();
        private readonly object _lock = new object();

        public UserData GetUserData(string user)
        {
            // Null or empty names are rejected before locking, because the name becomes both
            // folder and file name.
            if (string.IsNullOrEmpty(user)) throw new ArgumentNullException(nameof(user));
            lock (_lock)
            {
                if (_config.TryGetValue(user, out var config)) return config;

                config = LoadUserData(user);
                _config.Add(user, config);
                return config;
            }
        }

        private static UserData LoadUserData(string user)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, BaseDirectory, user, user + ".json");

            // A missing file is not an error; the new default is cached like a loaded one.
            return File.Exists(path) ? File.ReadAllText(path).DeserializeByNsj<UserData>() : new UserData();
        }

        public void SaveUserData(string user, UserData userData)
        {
            var json = userData.SerializeByNsj();
            var path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, BaseDirectory, user , user + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, json);
        }
    }
}
