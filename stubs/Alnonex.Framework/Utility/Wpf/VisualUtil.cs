// Stand-in for the Alnonex platform's visual tree helper (Alnonex.Framework.Utility.Wpf).
using System.Windows;
using System.Windows.Media;

namespace Alnonex.Framework.Utility.Wpf
{
    public static class VisualUtil
    {
        /// <summary>
        /// Walks up the visual tree from the parent of obj and gives the first T, or null.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject obj) where T : DependencyObject
        {
            for (var parent = VisualTreeHelper.GetParent(obj); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
