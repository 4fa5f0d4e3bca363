/*
 * Content control shown as a bubble over another element through an adorner, and collapsed while
 * its content is empty. BubbleLocation defaults to Bottom and BubbleStyle to Bubble. Show builds a
 * ZalrirenBubbleAdorner on first use and adds it to the adorned element's adorner layer. Hide
 * removes it, so Show must have run before Hide.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ZALRIREN.Framework.BaseControls;

public class ZalrirenBubble : ContentControl
{
    public static readonly DependencyProperty BubbleLocationProperty =
        DependencyProperty.Register("BubbleLocation", typeof(BubbleLocation), typeof(ZalrirenBubble),
            new PropertyMetadata(BubbleLocation.Bottom));

    public BubbleLocation BubbleLocation
    {
        get => (BubbleLocation)GetValue(BubbleLocationProperty);
        set => SetValue(BubbleLocationProperty, value);
    }

    public static readonly DependencyProperty BubbleStyleProperty =
        DependencyProperty.Register("BubbleStyle", typeof(BubbleStyles), typeof(ZalrirenBubble),
            new PropertyMetadata(BubbleStyles.Bubble));

    public BubbleStyles BubbleStyle
    {
        get => (BubbleStyles)GetValue(BubbleStyleProperty);
        set => SetValue(BubbleStyleProperty, value);
    }

    static ZalrirenBubble()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenBubble),
            new FrameworkPropertyMetadata(typeof(ZalrirenBubble)));
    }

    protected override void OnContentChanged(object oldContent, object newContent)
    {
        base.OnContentChanged(oldContent, newContent);
        // Collapses when Content is null or its ToString is null or empty. A content of 0 shows as
        // "0" and stays visible.
        if (string.IsNullOrEmpty(Content?.ToString()))
        {
            Visibility = Visibility.Collapsed;
        }
        else
        {
            Visibility = Visibility.Visible;
        }
    }

    private Adorner _adorner;

    public void Show(UIElement adornedElement)
    {
        // The adorner is built once, for the element passed on the first call. Later calls reuse
        // it, so the bubble stays on that first element whatever is passed.
        if (_adorner == null)
        {
            _adorner = new ZalrirenBubbleAdorner(adornedElement, this);
        }

        var adornerLayer = GetAdornerLayer(_adorner.AdornedElement);
        var adorners = adornerLayer.GetAdorners(_adorner.AdornedElement);
        // Checking the layer's current adorners keeps repeated Show calls from adding the same
        // adorner twice.
        if (adorners == null || !adorners.Contains(_adorner))
        {
            adornerLayer.Add(_adorner);
        }
    }

    public void Hide()
    {
        var adornerLayer = GetAdornerLayer(_adorner.AdornedElement);
        adornerLayer.Remove(_adorner);
    }

    private static AdornerLayer GetAdornerLayer(UIElement adornedElement)
    {
        return AdornerLayer.GetAdornerLayer(adornedElement);
    }
}
