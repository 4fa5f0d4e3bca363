// Stand-in for the Alnonex platform's anchorable placement (Alnonex.AvalonDock.Layout).
namespace Alnonex.AvalonDock.Layout
{
    /// <summary>
    /// Where an anchorable added to a layout is docked.
    /// </summary>
    public enum AnchorableShowStrategy
    {
        Most
    }
}
