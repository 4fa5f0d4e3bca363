using ZALRIREN.Framework.Core.Cache;

namespace ZALRIREN.Framework.Core
{
    /// <summary>
    /// The core services the host hands to the plug-in.
    /// </summary>
    public interface ICoreContext
    {
        ICacheContext CacheContext { get; }
    }

    /// <summary>
    /// Core context with an in-memory cache.
    /// </summary>
    public class CoreContext : ICoreContext
    {
        /// <summary>
        /// Created once per CoreContext, so every table obtained through it lives as long as this
        /// context.
        /// </summary>
        public ICacheContext CacheContext { get; } = new CacheContext();
    }
}
