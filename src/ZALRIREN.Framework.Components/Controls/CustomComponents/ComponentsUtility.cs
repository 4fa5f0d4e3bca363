using System;
using System.Linq;
using System.Windows;

namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    /// <summary>
    /// 组件工具
    /// </summary>
    public static class ComponentsUtility
    {
        /// <summary>
        /// The icon glyph of the component of that name in the toolbox's library, or null.
        /// </summary>
        public static string GetImageKey(string name)
        {
            // Several components can share a name; the first one the library enumerates gives the
            // key.
            return ComponentsToolBox._componentLibrary.Values.FirstOrDefault(c => c.Name == name)?.ImageKey;
        }

        /// <summary>
        /// Disposes every element under the given one, deepest first.
        /// </summary>
        public static void DisposeChildren(DependencyObject element)
        {
            // ToArray takes the children first, so disposing one that leaves the tree does not
            // change the sequence being walked.
            foreach (var child in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>().ToArray())
            {
                // Only what lies under the given element is disposed, never the element itself.
                DisposeChildren(child);
                (child as IDisposable)?.Dispose();
            }
        }
    }
}
