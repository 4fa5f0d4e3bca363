/*
 * Attached properties that mark an element as required and set the brush and spacing of its
 * required mark. All three inherit down the element tree, so a value set on a container applies to
 * its descendants unless a descendant sets its own.
 */
using System.Windows;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls;

public static class RequiredFlag
{
    /// <summary>
    /// Defaults to false. A change invalidates the measure of the element and of its parent.
    /// </summary>
    public static readonly DependencyProperty IsRequiredProperty =
        DependencyProperty.RegisterAttached("IsRequired", typeof(bool), typeof(RequiredFlag),
            new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                FrameworkPropertyMetadataOptions.Inherits));

    public static bool GetIsRequired(DependencyObject obj)
    {
        return (bool)obj.GetValue(IsRequiredProperty);
    }

    public static void SetIsRequired(DependencyObject obj, bool value)
    {
        obj.SetValue(IsRequiredProperty, value);
    }

    /// <summary>
    /// Defaults to a fixed opaque colour. A change triggers only a re-render, not a new layout.
    /// </summary>
    public static readonly DependencyProperty RequiredFlagBrushProperty =
        DependencyProperty.RegisterAttached("RequiredFlagBrush", typeof(Brush), typeof(RequiredFlag),
            new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromArgb(0xFF, 0xDB, 0x38, 0x3D)),
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

    public static Brush GetRequiredFlagBrush(DependencyObject obj)
    {
        return (Brush)obj.GetValue(RequiredFlagBrushProperty);
    }

    public static void SetRequiredFlagBrush(DependencyObject obj, Brush value)
    {
        obj.SetValue(RequiredFlagBrushProperty, value);
    }

    /// <summary>
    /// Defaults to 2.0. Like IsRequired, a change remeasures the element and its parent.
    /// </summary>
    public static readonly DependencyProperty RequiredFlagSpaceProperty =
        DependencyProperty.RegisterAttached("RequiredFlagSpace", typeof(double), typeof(RequiredFlag),
            new FrameworkPropertyMetadata(2.0,
                FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.Inherits));

    public static double GetRequiredFlagSpace(DependencyObject obj)
    {
        return (double)obj.GetValue(RequiredFlagSpaceProperty);
    }

    public static void SetRequiredFlagSpace(DependencyObject obj, double value)
    {
        obj.SetValue(RequiredFlagSpaceProperty, value);
    }
}
