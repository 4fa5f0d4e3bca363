/*
 * IConfig settings entity with two URL strings; the provider reads it from DebugModeConfig.json.
 */
namespace ZALRIREN.Framework.Configuration.Management
{
    public class DebugModeConfig : IConfig
    {
        public string WebBrowserTestInternalUrl { get; set; }

        public string WebBrowserTestPublicUrl { get; set; }
    }
}
