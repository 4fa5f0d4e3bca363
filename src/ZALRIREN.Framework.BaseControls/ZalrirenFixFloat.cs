/*
 * Control with a fixed part and a floating part, both hosted in the template's FixFloatPanel, plus
 * a background border. Setting IsFloating gives this control z-index 10001 and TopAncestor, if
 * set, 10000. It also turns off clipping and fades in the background and floating part over 300
 * ms. Clearing it restores the saved z-indices and fades them out. Parts set before the template
 * exists are added in OnApplyTemplate, and later changes go through the change callbacks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ZALRIREN.Framework.BaseControls;

/// <summary>
/// 固-浮模式控件
/// </summary>
[ContentProperty("FixPart")]
[TemplatePart(Name = PART_FixFloatPanel, Type = typeof(FixFloatPanel))]
[TemplatePart(Name = PART_Background, Type = typeof(Border))]
public class ZalrirenFixFloat : Control
{
    private const string PART_FixFloatPanel = "PART_FixFloatPanel";
    private const string PART_Background = "PART_Background";
    private FixFloatPanel _panel;
    private Border _back;
    /// <summary>
    /// Z-index this control had before floating, restored when floating ends.
    /// </summary>
    private int _zIndex;
    /// <summary>
    /// Z-index TopAncestor had before floating, restored when floating ends.
    /// </summary>
    private int _ancestorZIndex;
    public static readonly DependencyProperty FixPartProperty =
        DependencyProperty.Register("FixPart", typeof(UIElement), typeof(ZalrirenFixFloat),
            new PropertyMetadata(null, FixPartChangedCallback));

    private static void FixPartChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ZalrirenFixFloat)d).OnFixPartChanged(e);
    }

    public UIElement FixPart
    {
        get => (UIElement)GetValue(FixPartProperty);
        set => SetValue(FixPartProperty, value);
    }

    public static readonly DependencyProperty FloatPartProperty =
        DependencyProperty.Register("FloatPart", typeof(UIElement), typeof(ZalrirenFixFloat),
            new PropertyMetadata(null, FloatPartChangedCallback));

    private static void FloatPartChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ZalrirenFixFloat)d).OnFloatPartChanged(e);
    }

    public UIElement FloatPart
    {
        get => (UIElement)GetValue(FloatPartProperty);
        set => SetValue(FloatPartProperty, value);
    }

    public static readonly DependencyProperty IsFloatingProperty =
        DependencyProperty.Register("IsFloating", typeof(bool), typeof(ZalrirenFixFloat),
            new PropertyMetadata(false, IsFloatingChangedCallback));

    private static void IsFloatingChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ZalrirenFixFloat)d).OnIsFloatingChanged();
    }

    public bool IsFloating
    {
        get => (bool)GetValue(IsFloatingProperty);
        set => SetValue(IsFloatingProperty, value);
    }

    /// <summary>
    /// Optional element raised to z-index 10000 while floating. Its earlier value is saved and
    /// restored.
    /// </summary>
    public static readonly DependencyProperty TopAncestorProperty =
        DependencyProperty.Register("TopAncestor", typeof(UIElement), typeof(ZalrirenFixFloat), new PropertyMetadata(null));

    public UIElement TopAncestor
    {
        get => (UIElement)GetValue(TopAncestorProperty);
        set => SetValue(TopAncestorProperty, value);
    }

    private readonly Duration _duration = new Duration(TimeSpan.FromMilliseconds(300));

    static ZalrirenFixFloat()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenFixFloat),
            new FrameworkPropertyMetadata(typeof(ZalrirenFixFloat)));
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // The panel part is required, and a template without it throws.
        _panel = Template.FindName(PART_FixFloatPanel, this) as FixFloatPanel;
        if (_panel == null)
        {
            throw new Exception("Can not find the FixFloatPanel in the template of ZalrirenFixFloat");
        }

        // The background part is optional. A gray rounded border is created when the template has
        // none, and either border is handed to the panel.
        _back = Template.FindName(PART_Background, this) as Border ?? new Border
        {
            Background = Brushes.Gray,
            CornerRadius = new CornerRadius(2)
        };
        _panel.Back = _back;
        // The change callbacks ignore values set before the template existed, since _panel was
        // still null, so those values are added here.
        if (FixPart != null)
        {
            _panel.FixPart = FixPart;
            _panel.Children.Add(FixPart);
        }

        if (FloatPart != null)
        {
            _panel.FloatPart = FloatPart;
            _panel.Children.Add(FloatPart);
        }

        // Saves the resting z-indices while not floating. If the control already floats,
        // OnIsFloatingChanged below saves them before raising.
        if (!IsFloating)
        {
            _zIndex = Panel.GetZIndex(this);
            if (TopAncestor != null)
            {
                _ancestorZIndex = Panel.GetZIndex(TopAncestor);
            }
        }

        // Applies the current IsFloating state to the newly found parts.
        OnIsFloatingChanged();
    }

    private void OnFixPartChanged(DependencyPropertyChangedEventArgs e)
    {
        // Before the template is applied, changes are left for OnApplyTemplate to pick up.
        if (_panel == null)
        {
            return;
        }

        if (e.OldValue is UIElement oldValue)
        {
            _panel.Children.Remove(oldValue);
        }

        if (e.NewValue is UIElement newValue)
        {
            _panel.FixPart = newValue;
            _panel.Children.Add(newValue);
        }
    }

    private void OnFloatPartChanged(DependencyPropertyChangedEventArgs e)
    {
        if (_panel == null)
        {
            return;
        }

        if (e.OldValue is UIElement oldValue)
        {
            _panel.Children.Remove(oldValue);
        }

        if (e.NewValue is UIElement newValue)
        {
            _panel.FloatPart = newValue;
            _panel.Children.Add(newValue);
        }
    }

    private void OnIsFloatingChanged()
    {
        ClipToBounds = !IsFloating;
        if (IsFloating)
        {
            // Current z-indices are saved before being raised, so the else branch can put them
            // back.
            if (TopAncestor != null)
            {
                _ancestorZIndex = Panel.GetZIndex(TopAncestor);
                Panel.SetZIndex(TopAncestor, 10000);
            }

            _zIndex = Panel.GetZIndex(this);
            Panel.SetZIndex(this, 10001);
            if (_back != null)
            {
                _back.Visibility = Visibility.Visible;
            }

            BeginShowingBack();
            BeginShowingFloating();
        }
        else
        {
            if (TopAncestor != null)
            {
                Panel.SetZIndex(TopAncestor, _ancestorZIndex);
            }

            Panel.SetZIndex(this, _zIndex);
            if (_back != null)
            {
                // The background is collapsed at once, while its opacity animation toward 0
                // starts.
                _back.Visibility = Visibility.Collapsed;
            }

            BeginHidingBack();
            BeginHidingFloating();
        }
    }

    protected override Geometry GetLayoutClip(Size layoutSlotSize)
    {
        // Returning null while not clipping removes the default layout clip, which would otherwise
        // cut off content larger than the layout slot.
        return ClipToBounds ? base.GetLayoutClip(layoutSlotSize) : null;
    }

    private void BeginShowingBack()
    {
        if (_back == null)
        {
            return;
        }

        // Each animation starts from a fixed value, 0 to 1 or 1 to 0, not from the current
        // opacity, and replaces any opacity animation still running.
        var animation = new DoubleAnimation(0, 1, _duration);
        _back.BeginAnimation(OpacityProperty, animation);
    }

    private void BeginShowingFloating()
    {
        if (FloatPart == null)
        {
            return;
        }

        var animation = new DoubleAnimation(0, 1, _duration);
        FloatPart.BeginAnimation(OpacityProperty, animation);
    }

    private void BeginHidingBack()
    {
        if (_back == null)
        {
            return;
        }

        var animation = new DoubleAnimation(1, 0, _duration);
        _back.BeginAnimation(OpacityProperty, animation);
    }

    private void BeginHidingFloating()
    {
        if (FloatPart == null)
        {
            return;
        }

        var animation = new DoubleAnimation(1, 0, _duration);
        FloatPart.BeginAnimation(OpacityProperty, animation);
    }
}
