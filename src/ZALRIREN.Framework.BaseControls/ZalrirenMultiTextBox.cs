/*
 * Multi-line text box whose AcceptsReturn is always coerced to true and whose content is aligned
 * to the top. When the template supplies a Thumb named PART_ResizeThumb, dragging it resizes the
 * control. It does this by setting explicit Width and Height from the current rendered size plus
 * the drag offset.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 多行文本框
    /// </summary>
    public class ZalrirenMultiTextBox : ZalrirenBaseTextBox
    {
        private Thumb _resizer;

        public static readonly DependencyProperty CanResizeProperty =
            DependencyProperty.Register(nameof(CanResize), typeof(bool), typeof(ZalrirenMultiTextBox),
                new PropertyMetadata(false, null, CanResizeCoerceValueCallback));

        /// <summary>
        /// Forces CanResize to false whenever AcceptsReturn is false. Since AcceptsReturn is
        /// coerced to true for this type, the set value normally passes through unchanged.
        /// </summary>
        private static object CanResizeCoerceValueCallback(DependencyObject d, object baseValue)
        {
            var me = (ZalrirenMultiTextBox)d;
            if (!me.AcceptsReturn) return false;
            return baseValue;
        }

        public bool CanResize
        {
            get { return (bool)GetValue(CanResizeProperty); }
            set { SetValue(CanResizeProperty, value); }
        }

        static ZalrirenMultiTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenMultiTextBox),
                new FrameworkPropertyMetadata(typeof(ZalrirenMultiTextBox)));

            // The coerce callback returns true for every input, so setting AcceptsReturn to false
            // on this control has no effect.
            AcceptsReturnProperty.OverrideMetadata(typeof(ZalrirenMultiTextBox), new FrameworkPropertyMetadata(true, null,
                (o, value) => true)); //强制接收回车换行的值为true
        }

        public ZalrirenMultiTextBox()
        {
            VerticalContentAlignment = VerticalAlignment.Top; //设置多行文本框为上下对齐
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The thumb is optional; a template without it leaves the control without drag
            // resizing.
            _resizer = Template.FindName("PART_ResizeThumb", this) as Thumb;
            if (_resizer != null)
            {
                _resizer.DragDelta += OnResizerOnDragDelta;
            }
        }

        private void OnResizerOnDragDelta(object sender, DragDeltaEventArgs args)
        {
            // Adds the drag offset to the rendered size and clamps at zero. For example,
            // ActualWidth 200 with HorizontalChange -250 gives Width 0, not -50.
            Width = Math.Max(0, ActualWidth + args.HorizontalChange);
            Height = Math.Max(0, ActualHeight + args.VerticalChange);
        }
    }
}
