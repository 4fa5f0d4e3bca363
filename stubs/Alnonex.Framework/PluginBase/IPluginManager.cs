// Stand-in for the Alnonex platform's plug-in manager (Alnonex.Framework.PluginBase), handed in by the host.
namespace Alnonex.Framework.PluginBase
{
    /// <summary>
    /// The host's manager of the loaded plug-ins. The project's components only keep it.
    /// </summary>
    public interface IPluginManager
    {
    }
}
