/*
 * Draws a solid line as a rectangle filled with Stroke. Orientation picks the thin side and
 * StrokeThickness its size. OnRender sets Height for a horizontal line, or Width for a vertical
 * one (the default), to StrokeThickness, then fills the whole actual size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls;

public class ZalrirenSeparator : FrameworkElement
{
    /// <summary>
    /// Defaults to black. A change only re-renders.
    /// </summary>
    public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush),
        typeof(ZalrirenSeparator), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

    public Brush Stroke
    {
        get => (Brush)GetValue(StrokeProperty);
        set => SetValue(StrokeProperty, value);
    }

    /// <summary>
    /// A change remeasures, rearranges and re-renders, since OnRender turns it into Width or
    /// Height.
    /// </summary>
    public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
        "StrokeThickness", typeof(double), typeof(ZalrirenSeparator),
        new FrameworkPropertyMetadata(1.0,
            FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure |
            FrameworkPropertyMetadataOptions.AffectsRender));

    public double StrokeThickness
    {
        get => (double)GetValue(StrokeThicknessProperty);
        set => SetValue(StrokeThicknessProperty, value);
    }

    public static readonly DependencyProperty OrientationProperty =
        DependencyProperty.Register(
            "Orientation",
            typeof(Orientation),
            typeof(ZalrirenSeparator),
            new FrameworkPropertyMetadata(Orientation.Vertical,
                FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender));

    public Orientation Orientation
    {
        get => (Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    static ZalrirenSeparator()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenSeparator),
            new FrameworkPropertyMetadata(typeof(ZalrirenSeparator)));
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
        base.OnRender(drawingContext);
        switch (Orientation)
        {
            case Orientation.Horizontal:
                // Setting Height or Width here overrides any local value and invalidates measure.
                // This pass still draws with the ActualWidth and ActualHeight of the last layout,
                // and the new size appears after the next layout and render.
                this.SetValue(HeightProperty, StrokeThickness);
                break;
            case Orientation.Vertical:
                this.SetValue(WidthProperty, StrokeThickness);
                break;
            // Any value outside the two defined Orientation members throws.
            default: throw new ArgumentOutOfRangeException();
        }

        double actualWidth = ActualWidth;
        double actualHeight = ActualHeight;
        // A null Stroke means a null fill brush, so nothing is drawn.
        drawingContext.DrawRectangle(Stroke, null, new Rect(new Point(), new Size(actualWidth, actualHeight)));
    }
}
