/*
 * A Grid that, with ClipToBounds false, returns no layout clip, so children larger than their slot
 * draw beyond it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    public class UnClipToBoundGrid : Grid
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
