/*
 * A WrapPanel that skips the default layout clip when ClipToBounds is false; setting ClipToBounds
 * to true restores the base WrapPanel clip.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    public class UnClipToBoundWrapPanel : WrapPanel
    {
        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            if (ClipToBounds)
            {
                return base.GetLayoutClip(layoutSlotSize);
            }
            else
            {
                return null;
            }
        }
    }
}
