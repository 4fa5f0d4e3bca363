/*
 * View model that keeps the data center context and plugin manager it is given and exposes four
 * menu code strings set in its constructor; the logger argument is accepted but not stored.
 */
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using Alnonex.Framework.PluginBase;

namespace ZALRIREN.Framework.Components
{
    public class CompShortCutMenuViewModel
    {
        private IDataCenterContext _dataCenterContex;
        /// <summary>
        /// Internal, so other types in the same assembly can reach the plugin manager.
        /// </summary>
        internal IPluginManager _pluginManager;

        public CompShortCutMenuViewModel(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, IPluginManager pluginManager)

        {
            _pluginManager = pluginManager;
            _dataCenterContex = dataCenterContext;
            MenuZhjy = "020030001";
            MenuZhfx = "070010001";
            MenuTcsb = "020040001";
            MenuCjcx = "080010001";
        }

        public string MenuZhjy { get; set; }
        public string MenuZhfx { get; set; }
        public string MenuTcsb { get; set; }
        public string MenuCjcx { get; set; }
    }
}
