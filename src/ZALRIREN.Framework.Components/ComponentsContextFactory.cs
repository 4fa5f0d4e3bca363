/*
 * A process-wide singleton that holds an IComponentsContext. SetContext builds a new private
 * ComponentsContext from four contexts and swaps it in whole, and GetContext hands back whichever
 * one was set last.
 */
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
        /// <summary>
        /// Volatile, so a context set on one thread is seen by readers on other threads without
        /// locking; the reference is replaced, never changed in place.
        /// </summary>
        private volatile IComponentsContext _context;

        /// <summary>
        /// Being private, this constructor lets Inst be the only instance.
        /// </summary>
        private ComponentsContextFactory()
        {
        }

        public static ComponentsContextFactory Inst { get; } = new ComponentsContextFactory();

        /// <summary>
        /// Returns null until SetContext has run, so callers that read before the context is set
        /// get nothing.
        /// </summary>
        public IComponentsContext GetContext()
        {
            return _context;
        }

        public void SetContext(IContext appContext, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, ICoreContext coreContext)
        {
            // Each call replaces the previous context, while earlier readers keep the object they
            // already hold.
            _context = new ComponentsContext(appContext, dataCenterContext, loggerContext, coreContext);
        }

        private class ComponentsContext : IComponentsContext
        {
            public ComponentsContext(IContext appContext, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, ICoreContext coreContext)
            {
                AppContext = appContext;
                DataCenterContext = dataCenterContext;
                LoggerContext = loggerContext;
                CoreContext = coreContext;
            }

            public IDataCenterContext DataCenterContext { get; }

            public IContext AppContext { get; }

            public ILoggerContext LoggerContext { get; }

            public ICoreContext CoreContext { get; }

            public IWebInteropRegister Register { get; }
        }
    }
}
