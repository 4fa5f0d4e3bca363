/*
 * Hosts the approval workbench as a plugin. It keeps the contexts it is given and shares them with
 * the component library. It hands out a single view, built on first request, and stops creation
 * when the context reports no authorization.
 */
using System;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using Alnonex.Framework.PluginBase;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.ThemeManagement;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Components;
using ZALRIREN.Framework.BaseControls;
using System.Collections.Concurrent;
using ZALRIREN.Framework.Core;

namespace ZALRIREN.Plugins.Approve.Views.ApprovalWorkbench
{
    public class ApprovalWorkbenchPlugin : Plugin
    {
        internal readonly IContext _context;
        internal readonly IThemeManager _themeManager;
        internal readonly ILoggerContext _loggerContext;
        internal readonly IDataCenterContext _dataCenterContext;
        internal readonly ICoreContext _coreContext;

        /// <summary>
        /// Built on the first request and reused after that, so every later call returns the same
        /// view and view model.
        /// </summary>
        private ApprovalWorkbenchView CurrentView;

        public ApprovalWorkbenchPlugin(IContext context, IThemeManager themeManager, ILoggerContext loggerContext, IDataCenterContext dataCenterContext,
            ICoreContext coreContext)
        {
            this._context = context;
            this._themeManager = themeManager;
            this._loggerContext = loggerContext;
            this._dataCenterContext = dataCenterContext;
            this._coreContext = coreContext;
            // The components' search sources and converters reach the same contexts.
            ComponentsContextFactory.Inst.SetContext(context, dataCenterContext, loggerContext, coreContext);
        }

        protected override Control ProvideView()
        {
            if (CurrentView == null)
            {
                CurrentView = new ApprovalWorkbenchView(this);
            }
            return CurrentView;
        }

        protected override void OnCreated(object sender, EventArgs args)
        {
            base.OnCreated(sender, args);
            // Runs after the base handler; an unauthorized context aborts creation with an
            // exception.
            if (!this._context.VerifyAuthorization())
            {
                throw new InvalidOperationException("Please login the system before any operation");
            }
        }

    }
}
