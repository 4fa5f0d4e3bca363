/*
 * Places a bubble element next to an adorned element. In measure the adorner takes the element's
 * own size and lets the bubble size itself without limits. In arrange it puts the bubble just
 * outside the side that BubbleLocation picks, centred on the other axis. The bubble is its only
 * visual child, and hit testing is switched off so clicks reach the element beneath.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Shows a bubble beside its adorned element, on the side the bubble's BubbleLocation names,
    /// centred along that side. It lets clicks through.
    /// </summary>
    public class ZalrirenBubbleAdorner : Adorner
    {
        private readonly ZalrirenBubble _bubble;

        public ZalrirenBubbleAdorner(UIElement adornedElement, ZalrirenBubble bubble) : base(adornedElement)
        {
            _bubble = bubble;
            IsHitTestVisible = false;
            AddVisualChild(bubble);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            return _bubble;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // With unbounded space the bubble takes its natural size, which ArrangeOverride then
            // reads as DesiredSize.
            _bubble.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var target = AdornedElement.RenderSize;
            var size = _bubble.DesiredSize;
            // Both axes start centred, and the switch moves one of them outside the target. With a
            // target 100 wide and a bubble 40 wide, x is 30; for Right, x becomes 100, the
            // target's right edge.
            var x = (target.Width - size.Width) / 2;
            var y = (target.Height - size.Height) / 2;
            switch (_bubble.BubbleLocation)
            {
                case BubbleLocation.Top:
                    y = -size.Height;
                    break;
                case BubbleLocation.Bottom:
                    y = target.Height;
                    break;
                case BubbleLocation.Left:
                    x = -size.Width;
                    break;
                case BubbleLocation.Right:
                    x = target.Width;
                    break;
            }
            _bubble.Arrange(new Rect(new Point(x, y), size));
            return finalSize;
        }
    }
}
