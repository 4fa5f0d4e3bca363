// The host's part of the approval workbench, which the Alnonex platform plays in production: it
// signs the user in, creates the contexts the plug-in is given, creates the plug-in and shows its
// view. The trading back end is its in-memory stand-in, in the same process.
using System;
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using Alnonex.Framework.Communication;
using TradingBackend;
using ZALRIREN.Framework.BaseControls.Windows;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.ThemeManagement;
using ZALRIREN.Framework.Themes;
using ZALRIREN.Plugins.Approve.Views.ApprovalWorkbench;

namespace ApprovalWorkbenchHost
{
    internal static class Program
    {
        /// <summary>
        /// WPF needs the UI thread to run in a single-threaded apartment, so Main carries
        /// STAThread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            var app = new Application();
            var user = new UserContext();
            user.SignIn("7", "张三", Guid.NewGuid().ToString("N"));
            var loggerContext = new LoggerContext();
            // The data center is given the user number from the sign-in above, so the sign-in has
            // to come first.
            var dataCenterContext = new DataCenterContext(new HttpServiceClient(new TradingServer().Handle), user.UserNo);
            var coreContext = new CoreContext();
            var themeManager = new ThemeManager(new ZalrirenThemeProvider());
            // The theme goes into the application's resources before the plug-in is created, so
            // its view is built with the theme's resources already present.
            themeManager.Apply(app.Resources, ThemeTypes.Blue);

            var plugin = new ApprovalWorkbenchPlugin(user, themeManager, loggerContext, dataCenterContext, coreContext);
            plugin.Create();
            var window = new Window { Title = "审批工作台", Width = 1280, Height = 800, Content = plugin.GetView() };
            // SetResourceReference follows the key dynamically, so the background changes when the
            // theme's dictionary changes.
            window.SetResourceReference(Control.BackgroundProperty, ZalrirenColors.WindowBack);
            app.Run(window);
        }
    }
}
