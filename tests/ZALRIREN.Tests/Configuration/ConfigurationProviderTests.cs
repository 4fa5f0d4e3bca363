/*
 * Round-trips configuration and user data through JSON files under the program's base directory.
 * Each test writes through one provider instance, reads back through another, and deletes the file
 * or folder in a finally block so a rerun starts from nothing on disk. The Collection attribute
 * puts these tests in a named xUnit collection with any other class that uses the same name, so
 * xUnit runs them one after another rather than in parallel.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZALRIREN.Framework.Configuration;
using ZALRIREN.Framework.Configuration.Management;
using ZALRIREN.Framework.Configuration.UserData;

namespace ZALRIREN.Tests.Configuration
{
    public class ProviderTestConfig : IConfig
    {
        public string Name { get; set; }
    }

    public class MissingTestConfig : IConfig
    {
    }

    [Collection("ProgramFolderFiles")]
    public class ConfigurationProviderTests
    {
        /// <summary>
        /// Prepends AppDomain's base directory to the given parts before combining, so ("UserData",
        /// "userconfig.json") gives &lt;base&gt;/UserData/userconfig.json.
        /// </summary>
        private static string ProgramPath(params string[] parts) =>
            Path.Combine(new[] { AppDomain.CurrentDomain.BaseDirectory }.Concat(parts).ToArray());

        [Fact]
        public void GetConfig_ReadsSavedFileAndKeepsIt_MissingFileThrows()
        {
            // The expected file name is the config type's name plus ".json" under Resource/Config,
            // so it is derived from the type and not passed in.
            var path = ProgramPath("Resource", "Config", nameof(ProviderTestConfig) + ".json");
            try
            {
                // A separate provider saves, so the read below cannot be answered from the saving
                // instance's memory.
                new ZalrirenConfigurationProvider().SaveConfig(new ProviderTestConfig { Name = "saved" });

                var provider = new ZalrirenConfigurationProvider();
                var first = provider.GetConfig<ProviderTestConfig>();
                Assert.Equal("saved", first.Name);
                // Deleting the file before the second GetConfig shows the provider caches: it
                // returns the same instance without reading disk again.
                File.Delete(path);
                Assert.Same(first, provider.GetConfig<ProviderTestConfig>());

                // MissingTestConfig has no file and nothing cached, so GetConfig throws
                // FileNotFoundException instead of returning a default object.
                Assert.Throws<FileNotFoundException>(() => provider.GetConfig<MissingTestConfig>());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void UserConfig_SavedThenReadByNewProvider()
        {
            var path = ProgramPath("UserData", "userconfig.json");
            try
            {
                var provider = new ZalrirenUserConfigJsonProvider();
                provider.Get().UserName = "trader01";
                provider.Save();

                // A fresh provider must read the user name back from the saved file.
                Assert.Equal("trader01", new ZalrirenUserConfigJsonProvider().Get().UserName);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void UserData_StaredMenusRoundTripPerUser_EmptyUserRefused()
        {
            // Per-user data lives in a folder named after the user, removed recursively
            // afterwards.
            var folder = ProgramPath("UserData", "trader02");
            try
            {
                var provider = new ZalrirenUserDataJsonProvider();
                var data = provider.GetUserData("trader02");
                Assert.Empty(data.StaredMenus);
                data.StaredMenus.Add("approval");
                provider.SaveUserData("trader02", data);

                Assert.Equal(new[] { "approval" }, new ZalrirenUserDataJsonProvider().GetUserData("trader02").StaredMenus);
                // A user with no saved data gets an empty StaredMenus list, not null or an
                // exception.
                Assert.Empty(new ZalrirenUserDataJsonProvider().GetUserData("trader03").StaredMenus);
                // An empty user name is refused with ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => provider.GetUserData(""));
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
