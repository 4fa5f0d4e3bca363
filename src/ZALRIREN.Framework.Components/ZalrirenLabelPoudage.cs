/*
 * Number-input label that adds one brush property for its content colour and takes its look from
 * the theme style keyed by this type. All other behaviour comes from ZalrirenLabelNumberInput.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.BaseControls.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenLabelPoudage : ZalrirenLabelNumberInput
    {

        /// <summary>
        /// The default brush is looked up once, when this static field initializes; FindResource
        /// throws if the key is missing, and the one brush becomes the default for every instance.
        /// </summary>
        public static readonly DependencyProperty ContentForeGroundProperty = DependencyProperty.Register(
         "ContentForeGround", typeof(SolidColorBrush), typeof(ZalrirenLabelPoudage), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZalrirenColors.CtrlFore)));

        public SolidColorBrush ContentForeGround
        {
            get { return (SolidColorBrush)GetValue(ContentForeGroundProperty); }
            set { SetValue(ContentForeGroundProperty, value); }
        }
        static ZalrirenLabelPoudage()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelPoudage), new FrameworkPropertyMetadata(typeof(ZalrirenLabelPoudage)));
        }
        public ZalrirenLabelPoudage()
        {
        }

    }
}
