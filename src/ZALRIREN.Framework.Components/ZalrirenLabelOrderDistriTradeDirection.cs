/*
 * Registers three dependency properties on a select box subclass: a code text that starts as null,
 * a required flag that starts as false and an item height that starts at 28.0. It also points its
 * default style key at itself. The CLR wrappers just call SetValue and GetValue, and no change
 * callbacks exist, so the matching style is what turns these values into layout or markers.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenLabelOrderDistriTradeDirection : ZalrirenSelectBox
    {
        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register("CodeText",
          typeof(string), typeof(ZalrirenLabelOrderDistriTradeDirection), new PropertyMetadata(null));
        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired",
          typeof(bool), typeof(ZalrirenLabelOrderDistriTradeDirection), new PropertyMetadata(false));

        public static readonly DependencyProperty ItemsHeightProperty = DependencyProperty.Register("ItemsHeight",
         typeof(double), typeof(ZalrirenLabelOrderDistriTradeDirection), new PropertyMetadata(28.0));

        static ZalrirenLabelOrderDistriTradeDirection()
        {
            // Without this call the control would inherit the base select box's style key and
            // ignore any style written for this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelOrderDistriTradeDirection),
                new FrameworkPropertyMetadata(typeof(ZalrirenLabelOrderDistriTradeDirection)));
        }

        public double ItemsHeight
        {
            set { SetValue(ItemsHeightProperty, value); }
            get { return (double)GetValue(ItemsHeightProperty); }
        }

        public string CodeText
        {
            set { SetValue(CodeTextProperty, value); }
            get { return (string)GetValue(CodeTextProperty); }
        }

        public bool IsRequired
        {
            set { SetValue(IsRequiredProperty, value); }
            get { return (bool)GetValue(IsRequiredProperty); }
        }
    }
}
