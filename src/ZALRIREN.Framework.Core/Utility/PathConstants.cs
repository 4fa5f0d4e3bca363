using System;
using System.IO;

namespace ZALRIREN.Framework.Utility
{
    /// <summary>
    /// Folders of the program.
    /// </summary>
    public static class PathConstants
    {
        /// <summary>
        /// The program folder, with a trailing separator.
        /// </summary>
        public static string RootPath => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// The folder of the configuration files, Resource/Config beside the program.
        /// </summary>
        public static string ConfigPath => Path.Combine(RootPath, "Resource", "Config");
    }
}
