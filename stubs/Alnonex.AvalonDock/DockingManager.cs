// Stand-in for the Alnonex platform's docking manager (Alnonex.AvalonDock). Docking itself is not
// rebuilt: the manager keeps its layout and the floating windows its anchorables are shown in.
using System.Collections.Generic;
using System.Windows.Controls;
using Alnonex.AvalonDock.Controls;
using Alnonex.AvalonDock.Layout;

namespace Alnonex.AvalonDock
{
    /// <summary>
    /// The docking area of a window. The host puts it in the window and gives it the message
    /// token that the components shown in it send and listen under.
    /// </summary>
    public class DockingManager : Control
    {
        internal readonly List<LayoutFloatingWindowControl> _floatingWindows = new List<LayoutFloatingWindowControl>();

        /// <summary>
        /// The anchorables added to this manager.
        /// </summary>
        public LayoutRoot Layout { get; } = new LayoutRoot();

        public string MsgToken { get; set; }

        /// <summary>
        /// The open floating windows, in the order they were opened.
        /// </summary>
        public IEnumerable<LayoutFloatingWindowControl> FloatingWindows
        {
            get { return _floatingWindows; }
        }
    }
}
