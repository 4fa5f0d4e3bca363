/*
 * Exposes to COM a method that builds the layout setting window with the stored logger context and
 * shows it modally. The interop name it reports is IndexLayoutSettingHelper, and the call returns
 * an empty string once the dialog closes.
 */
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.WebBrowser;
using System.Runtime.InteropServices;

namespace ZALRIREN.Framework.Components
{
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class IndexLayoutSettingWeb : IWebInterop
    {
        private ILoggerContext _loggerContext;

        public string Name => "IndexLayoutSettingHelper";

        public IndexLayoutSettingWeb(ILoggerContext loggerContext)
        {
            this._loggerContext = loggerContext;
        }

        public string IndexLayoutSetting()
        {

            var dialog = new LSWndBuilder().Build(this._loggerContext);
            dialog.ShowDialog();
            return "";
        }
    }
}
