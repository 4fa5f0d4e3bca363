/*
 * Extends the select box with three bindable extras for its template: an item height defaulting to
 * 28, a code text defaulting to null and a required flag defaulting to false.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenLabelTradeDirection : ZalrirenSelectBox
    {
        #region DependencyProperty
        public double ItemsHeight
        {
            get { return (double)GetValue(ItemsHeightProperty); }
            set { SetValue(ItemsHeightProperty, value); }
        }
        /// <summary>
        /// Only stored here; nothing in this class applies the height to the items.
        /// </summary>
        public static readonly DependencyProperty ItemsHeightProperty =
            DependencyProperty.Register("ItemsHeight", typeof(double), typeof(ZalrirenLabelTradeDirection), new PropertyMetadata(28d));

        public string CodeText
        {
            get { return (string)GetValue(CodeTextProperty); }
            set { SetValue(CodeTextProperty, value); }
        }
        public static readonly DependencyProperty CodeTextProperty =
                DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelTradeDirection), new PropertyMetadata(null));

        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set { SetValue(IsRequiredProperty, value); }
        }
        public static readonly DependencyProperty IsRequiredProperty =
                DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelTradeDirection), new PropertyMetadata(false));
        #endregion
        static ZalrirenLabelTradeDirection()
        {
            // Overriding the default style key makes WPF look for a theme style keyed by
            // ZalrirenLabelTradeDirection instead of the one the base select box uses.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelTradeDirection), new FrameworkPropertyMetadata(typeof(ZalrirenLabelTradeDirection)));
        }
    }
}
