/*
 * Lays out exactly three children in a row: the selected items, the text input, and a watermark
 * placed over the input. Measuring reserves the input's MinWidth and gives the items what is left.
 * In arrange, the input takes the remaining width. When that is narrower than the input wants,
 * items and input shift left through render transforms so the input's right end stays visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 仅用于布局输入框: 一组选择项、输入框、占位符。
    /// </summary>
    public class MultiSelectionSelectionAndInputPanel : Panel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            GetItems(out FrameworkElement items, out FrameworkElement input, out FrameworkElement watermark);

            // The input is measured with unlimited width so its DesiredSize reports the full width
            // that arrange compares against.
            input.Measure(new Size(double.PositiveInfinity, availableSize.Height));
            // 选择项剩下的宽度。
            double remainingWidth = availableSize.Width - input.MinWidth;
            // Clamped so a panel narrower than MinWidth measures the items at zero width rather
            // than a negative size.
            remainingWidth = Math.Max(0, remainingWidth);
            items.Measure(new Size(remainingWidth, availableSize.Height));
            watermark.Measure(new Size(double.PositiveInfinity, availableSize.Height));
            return new Size(
                items.DesiredSize.Width + input.MinWidth,
                availableSize.Height);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            double width = arrangeSize.Width;
            GetItems(
                out FrameworkElement items,
                out FrameworkElement textbox,
                out FrameworkElement watermark
            );

            // 输入框剩下的宽度
            double remainingWidth = arrangeSize.Width - items.DesiredSize.Width;
            // Example with width 200, items 180 and an input wanting 50. The remaining 20 is less
            // than 50, so the input's MaxWidth is capped at 200 and items and input shift by −30.
            // On screen the input then spans 150–200 while its layout slot starts at 180.
            double inputWidth = Math.Min(textbox.DesiredSize.Width, width);
            if (remainingWidth < inputWidth)
            {
                textbox.MaxWidth = width;
                double xOffset = -(inputWidth - remainingWidth);
                PerformTranslate(items, xOffset);
                PerformTranslate(textbox, xOffset);
            }
            else
            {
                // With enough room the input fills everything after the items, and any earlier
                // shift is reset to 0.
                inputWidth = remainingWidth;
                textbox.MaxWidth = double.MaxValue;
                PerformTranslate(items, 0);
                PerformTranslate(textbox, 0);
            }

            double height = arrangeSize.Height;
            double left = 0;
            items.Arrange(
                new Rect(new Point(left, 0), new Size(items.DesiredSize.Width, height)));
            left += items.DesiredSize.Width;
            textbox.Arrange(
                new Rect(new Point(left, 0), new Size(inputWidth, height)));
            // The watermark gets the input's width and slot but no translation.
            watermark.Width = inputWidth;
            watermark.Arrange(
                new Rect(new Point(left, 0), new Size(inputWidth, height)));
            return arrangeSize;
        }

        private static void PerformTranslate(UIElement fe, double offset)
        {
            if (fe.RenderTransform is TranslateTransform translateTransform)
            {
                translateTransform.X = offset;
                return;
            }

            // A RenderTransform of any other type is replaced by a new TranslateTransform.
            fe.RenderTransform = new TranslateTransform { X = offset };
        }

        private void GetItems(out FrameworkElement items, out FrameworkElement input, out FrameworkElement watermark)
        {
            // Child order matters: 0 is the items, 1 the input and 2 the watermark. Any other
            // child count throws.
            if (InternalChildren.Count != 3)
            {
                throw new Exception("Children is not appropriate for MultiSelectionSelectionAndInputPanel");
            }

            items = (FrameworkElement)InternalChildren[0];
            input = (FrameworkElement)InternalChildren[1];
            watermark = (FrameworkElement)InternalChildren[2];
        }
    }
}
