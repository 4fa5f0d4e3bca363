// Stand-in for the Alnonex platform's layout root (Alnonex.AvalonDock.Layout).
using System.Collections.Generic;

namespace Alnonex.AvalonDock.Layout
{
    /// <summary>
    /// What a docking manager holds. A locked layout takes no new anchorables.
    /// </summary>
    public class LayoutRoot
    {
        internal readonly List<LayoutAnchorable> _anchorables = new List<LayoutAnchorable>();

        public bool LockLayout { get; set; }

        /// <summary>
        /// Every element in the layout; the anchorables are its only elements here.
        /// </summary>
        public IEnumerable<LayoutAnchorable> Descendents()
        {
            return _anchorables.ToArray();
        }
    }
}
