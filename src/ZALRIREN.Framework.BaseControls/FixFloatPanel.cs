using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Lays out only FixPart, FloatPart and Back; other Children are neither measured nor arranged.
    /// </summary>
    public class FixFloatPanel : Panel
    {
        /// <summary>
        /// These are fields, not children. Setting one does not invalidate layout, and the element
        /// is drawn only if it is also among the panel's children.
        /// </summary>
        internal UIElement FixPart;

        internal UIElement FloatPart;
        /// <summary>
        /// Back is never measured here; it only receives the rectangle from ArrangeOverride.
        /// </summary>
        internal UIElement Back;

        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            // With ClipToBounds set, the base clip applies and anything outside the slot is cut
            // off.
            if (ClipToBounds)
            {
                return base.GetLayoutClip(layoutSlotSize);
            }

            // Returning no clip lets FloatPart and Back draw outside the panel's slot.
            return null;
        }

        /// <inheritdoc />
        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="T:System.Windows.FrameworkElement" />-derived class.
        /// </summary>
        /// <returns>
        /// The size that this element determines it needs during layout, based on its calculations of child element sizes.
        /// </returns>
        /// <param name="constraint">An upper limit <see cref="T:System.Windows.Size" /> that should not be exceeded.</param>
        protected override Size MeasureOverride(Size constraint)
        {
            // Infinite constraints give each part its natural size regardless of the space
            // offered.
            FixPart?.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            FloatPart?.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // Only FixPart counts toward the desired size, so FloatPart hangs below the panel
            // without pushing neighbours aside.
            return FixPart?.DesiredSize ?? new Size(0, 0);
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement" />-derived class.
        /// </summary>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Width becomes the wider of the two parts and height their sum. Both stay 0 without
            // FixPart, so FloatPart then sits at the top.
            var width = 0.0;
            var height = 0.0;
            if (FixPart != null)
            {
                FixPart.Arrange(new Rect(new Point(0, 0), FixPart.DesiredSize));
                width = FixPart.DesiredSize.Width;
                height = FixPart.DesiredSize.Height;
            }

            if (FloatPart != null)
            {
                // FloatPart is placed directly under FixPart, starting at FixPart's height.
                FloatPart.Arrange(new Rect(new Point(0, height), FloatPart.DesiredSize));
                width = Math.Max(width, FloatPart.DesiredSize.Width);
                height += FloatPart.DesiredSize.Height;
            }
            if (Back != null)
            {
                // Back extends 10 on every side of both parts. Example: FixPart 200x40 and
                // FloatPart 300x100 give width 300 and height 140, so Back covers (-10,-10) with
                // size 320x160.
                var backPoint = new Point(-10, -10);
                var backSize = new Size(width + 20, height + 20);
                var backRect = new Rect(backPoint, backSize);
                Back.Arrange(backRect);
            }
            // The arranged size is FixPart's alone, or FloatPart's when FixPart is absent,
            // matching MeasureOverride's choice.
            return FixPart?.DesiredSize ?? FloatPart?.DesiredSize ?? new Size(0, 0);
        }
    }
}
