/*
 * Lays children out in equal-width columns, dealing them round-robin so child i goes to column i
 * modulo ColumnCount and stacks under the earlier children of that column. _columnHeight holds
 * each column's running height; measure and arrange both zero it and refill it in the same order.
 * A change of ColumnCount replaces the array and requests a new layout.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls.ISmart.CustomControl
{
    public class ZalrirenWaterfallPanel : Panel
    {
        private double[] _columnHeight;

        public static readonly DependencyProperty ColumnCountProperty =
            DependencyProperty.Register("ColumnCount", typeof(int), typeof(ZalrirenWaterfallPanel),
                                        new PropertyMetadata(4, WaterfallPanelChanged));

        /// <summary>
        /// The array is reallocated to the new count before invalidating, because both layout
        /// passes index it by i modulo ColumnCount.
        /// </summary>
        private static void WaterfallPanelChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (null == sender
                || e.NewValue == e.OldValue)
            {
                return;
            }

            ((ZalrirenWaterfallPanel)sender)._columnHeight = new double[(int)e.NewValue];

            ((ZalrirenWaterfallPanel)sender).InvalidateMeasure();
            ((ZalrirenWaterfallPanel)sender).InvalidateArrange();
        }

        public int ColumnCount
        {
            get { return (int)GetValue(ColumnCountProperty); }
            set { SetValue(ColumnCountProperty, value); }
        }

        public ZalrirenWaterfallPanel()
        {
            // Sized from the default count of 4; later counts arrive through
            // WaterfallPanelChanged.
            _columnHeight = new double[ColumnCount];
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            for (int i = 0; i < _columnHeight.Count(); i++)
            {
                _columnHeight[i] = 0;
            }
            Size _desireSize = new Size(0, 0);
            Size _childAvailabel = availableSize;
            if (!double.IsInfinity(availableSize.Width))
            {
                _childAvailabel.Width = availableSize.Width / ColumnCount;
            }
            for (int i = 0; i < this.InternalChildren.Count; i++)
            {
                var child = InternalChildren[i];
                child.Measure(_childAvailabel);
                // With unbounded width each child is measured against the whole width, and the
                // panel asks for its widest child times the column count.
                _desireSize.Width = Math.Max(_desireSize.Width, child.DesiredSize.Width * ColumnCount);
                _columnHeight[i % ColumnCount] += child.DesiredSize.Height;
            }
            // Example with 2 columns and child heights 10, 20, 30, 40, 50: column 0 sums
            // 10+30+50=90 and column 1 sums 20+40=60, so the desired height is 90.
            _desireSize.Height = _columnHeight.Max();
            // A finite available size is returned unchanged in that direction; only unbounded
            // directions use the computed size.
            _desireSize.Width = double.IsPositiveInfinity(availableSize.Width) ? _desireSize.Width : availableSize.Width;
            _desireSize.Height = double.IsPositiveInfinity(availableSize.Height) ? _desireSize.Height : availableSize.Height;

            return _desireSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            for (int i = 0; i < _columnHeight.Count(); i++)
            {
                _columnHeight[i] = 0;
            }
            double _childWidth = finalSize.Width;
            if (!double.IsInfinity(finalSize.Width))
            {
                _childWidth = finalSize.Width / ColumnCount;
            }
            for (int i = 0; i < this.InternalChildren.Count; i++)
            {
                var child = this.InternalChildren[i];
                var x = i % ColumnCount;
                var p1 = new Point(_childWidth * x, _columnHeight[x]);
                // Each child fills its column's width, starts at the column's current bottom and
                // keeps its own measured height.
                var p2 = new Point(_childWidth * (x + 1), _columnHeight[x] + child.DesiredSize.Height);
                child.Arrange(new Rect(p1, p2));
                _columnHeight[x] += child.DesiredSize.Height;
            }
            // Only an unbounded final height is replaced, by the tallest column.
            finalSize.Height = double.IsPositiveInfinity(finalSize.Height) ? _columnHeight.Max() : finalSize.Height;
            return finalSize;
        }
    }
}
