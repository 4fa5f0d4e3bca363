/*
 * A StackPanel whose layout clip is null unless ClipToBounds is true, letting oversized children
 * render outside the panel's slot.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    public class UnClipToBoundStackPanel:StackPanel
    {
        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            if (ClipToBounds)
            {
                return base.GetLayoutClip(layoutSlotSize);
            }

            return null;
        }
    }
}
