/*
 * Puts a title on the date range picker by implementing ITitleElement and forwarding its visual
 * children, measuring and arranging to a TitleControlChildren created in the constructor. Title
 * and TitleForeground store the title text and brush as dependency properties. The interface hands
 * the helper the label slot, this control as target element and access to the protected
 * AddVisualChild.
 */
using System.Windows;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    public class TitleDateRangePicker : ZalrirenDateRangePicker, ITitleElement
    {
        /// <summary>
        /// Registered by TitleControlHelper with TitleDateRangePicker as the type argument;
        /// TitleString reports the same value through Title.
        /// </summary>
        public static readonly DependencyProperty TitlePartProperty = TitleControlHelper.RegisterTitle<TitleDateRangePicker>();
        public static readonly DependencyProperty TitleForegroundProperty = TitleControlHelper.RegisterTitleForeground<TitleDateRangePicker>();

        // Implement ITitleElement.TitlePart by forwarding to the composed children
        RequiredLabel ITitleElement.TitlePart
        {
            // The getter and setter pass straight to _children, which owns the label, so nothing
            // is cached in this class.
            get { return _children.TitleElement; }
            set { _children.TitleElement = value; }
        }

        FrameworkElement ITitleElement.TargetElement { get { return this; } }

        string ITitleElement.TitleString { get { return Title; } }

        /// <summary>
        /// AddVisualChild on Visual is protected; this explicit member lets the helper call it
        /// through the interface.
        /// </summary>
        void ITitleElement.AddVisualChild(Visual child)
        {
            AddVisualChild(child);
        }

        // Forward to composed children
        private readonly TitleControlChildren _children;

        public string Title
        {
            get { return (string)GetValue(TitlePartProperty); }
            set { SetValue(TitlePartProperty, value); }
        }

        public Brush TitleForeground
        {
            get { return (Brush)GetValue(TitleForegroundProperty); }
            set { SetValue(TitleForegroundProperty, value); }
        }

        static TitleDateRangePicker()
        {
            // The static constructor runs before the first instance is built, so the Margin
            // override for this type is set up before any instance uses it.
            TitleControlHelper.OverrideMarginMetadata<TitleDateRangePicker>(MarginProperty);
        }
        public TitleDateRangePicker()
        {
            _children = new TitleControlChildren(this);
        }

        protected override System.Windows.Media.Geometry GetLayoutClip(System.Windows.Size layoutSlotSize)
        {
            // Returning null disables layout clipping, keeping anything drawn outside the layout
            // slot visible.
            return null;
        }

        // For base element support, forward any base behavior from children
        protected override int VisualChildrenCount { get { return _children.GetVisualChildrenCount(); } }
        /// <summary>
        /// The visual children WPF walks and the sizes it receives all come from _children instead
        /// of the base class.
        /// </summary>
        protected override Visual GetVisualChild(int index) { return _children.GetVisualChild(index); }
        protected override Size MeasureOverride(Size constraint) { return _children.MeasureOverride(constraint); }
        protected override Size ArrangeOverride(Size arrangeBounds) { return _children.ArrangeOverride(arrangeBounds); }
    }
}
