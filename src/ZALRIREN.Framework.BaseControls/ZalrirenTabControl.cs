/*
 * Extends TabControl with an IsExpanded flag that raises bubbling Expanded or Collapsed events on
 * each change and, when AllowExpand is true, moves the template between the Expanded and
 * UnExpanded visual states. ExpanderStyle and LeftContent are plain properties for the template to
 * bind.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    [TemplateVisualState(Name = "Expanded", GroupName = "ExpandStates")]
    [TemplateVisualState(Name = "UnExpanded", GroupName = "ExpandStates")]
    public class ZalrirenTabControl : TabControl
    {
        /// <summary>
        /// Starts expanded; every change goes through IsExpandedChangedCallback.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty
            = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(ZalrirenTabControl), new PropertyMetadata(true, IsExpandedChangedCallback));

        public static readonly DependencyProperty ExpanderStyleProperty
            = DependencyProperty.Register("ExpanderStyle", typeof(Style), typeof(ZalrirenTabControl), new PropertyMetadata(null));

        /// <summary>
        /// Has no change callback, so turning it on applies a visual state only at the next
        /// IsExpanded change or template application.
        /// </summary>
        public static readonly DependencyProperty AllowExpandProperty
            = DependencyProperty.Register("AllowExpand", typeof(bool), typeof(ZalrirenTabControl), new PropertyMetadata(false));

        public static readonly DependencyProperty LeftContentProperty
            = DependencyProperty.Register("LeftContent", typeof(object), typeof(ZalrirenTabControl), new PropertyMetadata(null));

        private static void IsExpandedChangedCallback(DependencyObject d,DependencyPropertyChangedEventArgs e)
        {
            ((ZalrirenTabControl) d).OnIsExpandedChanged();
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public Style ExpanderStyle
        {
            get { return (Style)GetValue(ExpanderStyleProperty); }
            set { SetValue(ExpanderStyleProperty, value); }
        }

        public bool AllowExpand
        {
            get { return (bool)GetValue(AllowExpandProperty); }
            set { SetValue(AllowExpandProperty, value); }
        }

        public object LeftContent
        {
            get { return GetValue(LeftContentProperty); }
            set { SetValue(LeftContentProperty, value); }
        }

        /// <summary>
        /// Raised when IsExpanded becomes false, and Expanded when it becomes true, whether or not
        /// AllowExpand is set.
        /// </summary>
        public static readonly RoutedEvent CollapsedEvent =
            EventManager.RegisterRoutedEvent("Collapsed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ZalrirenTabControl));

        public static readonly RoutedEvent ExpandedEvent =
            EventManager.RegisterRoutedEvent("Expanded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ZalrirenTabControl));

        public event RoutedEventHandler Collapsed
        {
            add { AddHandler(CollapsedEvent, value); }
            remove { RemoveHandler(CollapsedEvent, value); }
        }

        public event RoutedEventHandler Expanded
        {
            add { AddHandler(ExpandedEvent, value); }
            remove { RemoveHandler(ExpandedEvent, value); }
        }

        static ZalrirenTabControl()
        {
            // The default style is looked up by this control's own type.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenTabControl),new FrameworkPropertyMetadata(typeof(ZalrirenTabControl)));
        }

        /// <summary>
        /// Events are raised before the visual state changes, so handlers run while the previous
        /// state is still applied.
        /// </summary>
        private void OnIsExpandedChanged()
        {
            if (IsExpanded)
            {
                RaiseEvent(new RoutedEventArgs(ExpandedEvent, this));
            }
            else
            {
                RaiseEvent(new RoutedEventArgs(CollapsedEvent, this));
            }

            if (AllowExpand)
            {
                ChangeVisualState(true);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (AllowExpand)
            {
                // The current state is applied without transitions so a freshly built template
                // starts in the right state with no animation.
                VisualStateManager.GoToState(this, IsExpanded ? "Expanded" : "UnExpanded",false);
            }
        }

        private void ChangeVisualState(bool useTransitions)
        {
            // State names must match the TemplateVisualState names declared on the class and
            // defined in the template.
            VisualStateManager.GoToState(this, IsExpanded ? "Expanded" : "UnExpanded", useTransitions);
        }
    }
}
