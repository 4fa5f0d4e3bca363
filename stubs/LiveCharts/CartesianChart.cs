// Stand-in for LiveCharts' CartesianChart (LiveCharts.Wpf): draws its series as plain columns.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    /// <summary>
    /// Draws each series as a column per value, grouped under the X axis' labels, with each value
    /// written above its column in the Y axis' format.
    /// </summary>
    public class CartesianChart : FrameworkElement
    {
        private static readonly Brush[] Palette = { Brushes.SteelBlue, Brushes.IndianRed, Brushes.SeaGreen, Brushes.DarkOrange };

        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register("Series",
            typeof(SeriesCollection), typeof(CartesianChart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public CartesianChart()
        {
            AxisX = new ObservableCollection<Axis>();
            AxisY = new ObservableCollection<Axis>();
            AxisX.CollectionChanged += OnAxesChanged;
            AxisY.CollectionChanged += OnAxesChanged;
        }

        public SeriesCollection Series
        {
            get { return (SeriesCollection)GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }

        /// <summary>
        /// The X axes; the first gives the labels.
        /// </summary>
        public ObservableCollection<Axis> AxisX { get; }

        /// <summary>
        /// The Y axes; the first gives the value format.
        /// </summary>
        public ObservableCollection<Axis> AxisY { get; }

        /// <summary>
        /// The axes are the chart's logical children, so the DataContext it inherits reaches them.
        /// </summary>
        protected override IEnumerator LogicalChildren => AxisX.Concat(AxisY).GetEnumerator();

        private void OnAxesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Axes join the logical tree, so their bindings resolve against this chart's DataContext.
            foreach (Axis axis in e.NewItems ?? new Axis[0])
            {
                AddLogicalChild(axis);
            }
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            var series = Series?.Where(s => s?.Values != null).ToList();
            if (series == null || series.Count == 0 || ActualWidth <= 0 || ActualHeight <= 0)
            {
                return;
            }
            var labels = AxisX.FirstOrDefault()?.Labels;
            var format = AxisY.FirstOrDefault()?.LabelFormatter ?? (v => v.ToString(CultureInfo.CurrentCulture));
            int groups = Math.Max(labels?.Count ?? 0, series.Max(s => s.Values.Count));
            double max = series.SelectMany(s => s.Values.Cast<object>()).Select(Convert.ToDouble).DefaultIfEmpty(0).Max();
            if (groups == 0)
            {
                return;
            }
            const double textHeight = 16;
            double plotHeight = Math.Max(0, ActualHeight - 2 * textHeight);
            double groupWidth = ActualWidth / groups;
            double barWidth = groupWidth / (series.Count + 1);
            double pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            for (int g = 0; g < groups; g++)
            {
                for (int s = 0; s < series.Count; s++)
                {
                    if (g >= series[s].Values.Count)
                    {
                        continue;
                    }
                    double value = Convert.ToDouble(series[s].Values[g]);
                    double height = max > 0 ? plotHeight * Math.Max(0, value) / max : 0;
                    double x = g * groupWidth + (s + 0.5) * barWidth;
                    double top = textHeight + plotHeight - height;
                    dc.DrawRectangle(Palette[s % Palette.Length], null, new Rect(x, top, barWidth, height));
                    DrawText(dc, format(value), x + barWidth / 2, top - textHeight, pixelsPerDip);
                }
                if (labels != null && g < labels.Count)
                {
                    DrawText(dc, labels[g], (g + 0.5) * groupWidth, textHeight + plotHeight, pixelsPerDip);
                }
            }
        }

        private static void DrawText(DrawingContext dc, string text, double centerX, double top, double pixelsPerDip)
        {
            var formatted = new FormattedText(text ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), 10, Brushes.Black, pixelsPerDip);
            dc.DrawText(formatted, new Point(centerX - formatted.Width / 2, top));
        }
    }
}
