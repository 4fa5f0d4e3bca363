/*
 * Extends ZalrirenLabelNumberInput with a brush property for the content foreground and redirects
 * the default style key to this type, so the theme style keyed by it supplies the template.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.BaseControls.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenLabelWinBidInterestRate : ZalrirenLabelNumberInput
    {

        /// <summary>
        /// Registered per owner type, so this property is separate from the same-named ones on the
        /// sibling label classes; its default brush is fetched once from application resources, and
        /// FindResource throws if the key is absent.
        /// </summary>
        public static readonly DependencyProperty ContentForeGroundProperty = DependencyProperty.Register(
         "ContentForeGround", typeof(SolidColorBrush), typeof(ZalrirenLabelWinBidInterestRate), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZalrirenColors.CtrlFore)));

        public SolidColorBrush ContentForeGround
        {
            get { return (SolidColorBrush)GetValue(ContentForeGroundProperty); }
            set { SetValue(ContentForeGroundProperty, value); }
        }
        static ZalrirenLabelWinBidInterestRate()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelWinBidInterestRate), new FrameworkPropertyMetadata(typeof(ZalrirenLabelWinBidInterestRate)));
        }
        public ZalrirenLabelWinBidInterestRate()
        {
        }

    }
}
