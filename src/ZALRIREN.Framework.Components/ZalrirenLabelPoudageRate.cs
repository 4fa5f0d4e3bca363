/*
 * Number-input label variant with its own content-colour brush property and its own default style
 * key, so it can be styled apart from the other labels built on ZalrirenLabelNumberInput.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.BaseControls.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenLabelPoudageRate : ZalrirenLabelNumberInput
    {
       
        /// <summary>
        /// The default comes from the application resources when the type first initializes; a
        /// missing key makes FindResource throw, and every instance without a local value shares
        /// that brush.
        /// </summary>
        public static readonly DependencyProperty ContentForeGroundProperty = DependencyProperty.Register(
         "ContentForeGround", typeof(SolidColorBrush), typeof(ZalrirenLabelPoudageRate), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZalrirenColors.CtrlFore)));

        public SolidColorBrush ContentForeGround
        {
            get { return (SolidColorBrush)GetValue(ContentForeGroundProperty); }
            set { SetValue(ContentForeGroundProperty, value); }
        }
        static ZalrirenLabelPoudageRate()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelPoudageRate), new FrameworkPropertyMetadata(typeof(ZalrirenLabelPoudageRate)));
        }
        public ZalrirenLabelPoudageRate()
        {
        }

    }
}
