using Alnonex.Framework.Api;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.WebBrowser;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Holds the one components context of the program, which the plug-in sets from the contexts
    /// the host gives it; search sources and converters read the data center through it.
    /// </summary>
    public class ComponentsContextFactory
    {
        private volatile IComponentsContext _context;

        private ComponentsContextFactory()
        {
        }

        public static ComponentsContextFactory Inst { get; } = new ComponentsContextFactory();

        /// <summary>
        /// The context set last, or null while none is set.
        /// </summary>
        public IComponentsContext GetContext()
        {
            return _context;
        }

        /// <summary>
        /// Sets the context that the components use from now on.
        /// </summary>
        public void SetContext(IContext appContext, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, ICoreContext coreContext, IWebInteropRegister register = null)
        {
            _context = new ComponentsContext(appContext, dataCenterContext, loggerContext, coreContext, register);
        }

        private class ComponentsContext : IComponentsContext
        {
            public ComponentsContext(IContext appContext, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, ICoreContext coreContext, IWebInteropRegister register)
            {
                AppContext = appContext;
                DataCenterContext = dataCenterContext;
                LoggerContext = loggerContext;
                CoreContext = coreContext;
                Register = register;
            }

            public IDataCenterContext DataCenterContext { get; }

            public IContext AppContext { get; }

            public ILoggerContext LoggerContext { get; }

            public ICoreContext CoreContext { get; }

            public IWebInteropRegister Register { get; }
        }
    }
}
