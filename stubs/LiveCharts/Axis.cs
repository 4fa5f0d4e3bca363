// Stand-in for LiveCharts' Axis (LiveCharts.Wpf): the labels of the X axis, the value format of the Y axis.
using System;
using System.Collections.Generic;
using System.Windows;

namespace LiveCharts.Wpf
{
    /// <summary>
    /// A chart axis. It is a FrameworkElement so that its bindings find the chart's DataContext.
    /// </summary>
    public class Axis : FrameworkElement
    {
        public static readonly DependencyProperty LabelsProperty = DependencyProperty.Register("Labels",
            typeof(IList<string>), typeof(Axis), new PropertyMetadata(null, OnAxisChanged));

        public static readonly DependencyProperty LabelFormatterProperty = DependencyProperty.Register("LabelFormatter",
            typeof(Func<double, string>), typeof(Axis), new PropertyMetadata(null, OnAxisChanged));

        /// <summary>
        /// The label under each group of columns, in value order.
        /// </summary>
        public IList<string> Labels
        {
            get { return (IList<string>)GetValue(LabelsProperty); }
            set { SetValue(LabelsProperty, value); }
        }

        /// <summary>
        /// Turns a value into the text shown for it.
        /// </summary>
        public Func<double, string> LabelFormatter
        {
            get { return (Func<double, string>)GetValue(LabelFormatterProperty); }
            set { SetValue(LabelFormatterProperty, value); }
        }

        private static void OnAxisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as FrameworkElement)?.Parent as UIElement)?.InvalidateVisual();
        }
    }
}
