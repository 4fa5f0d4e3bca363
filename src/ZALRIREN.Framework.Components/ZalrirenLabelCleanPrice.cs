/*
 * Number input variant that adds a ContentForeGround brush property, defaulting to the
 * application's CtrlFore resource, and points WPF to its own default style.
 */
namespace ZALRIREN.Framework.Components
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using ZALRIREN.Framework.Models;

    public class ZalrirenLabelCleanPrice : ZalrirenLabelNumberInput
	{
		public SolidColorBrush ContentForeGround
        {
            get { return (SolidColorBrush)GetValue(ContentForeGroundProperty); }
            set { SetValue(ContentForeGroundProperty, value); }
        }

        /// <summary>
        /// The default is resolved once, during static initialisation, so Application.Current must
        /// exist and hold that resource by then, or FindResource throws.
        /// </summary>
        public static readonly DependencyProperty ContentForeGroundProperty =
           DependencyProperty.Register("ContentForeGround", typeof(SolidColorBrush), typeof(ZalrirenLabelCleanPrice), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZALRIREN.Framework.BaseControls.Windows.ZalrirenColors.CtrlFore)));

		static ZalrirenLabelCleanPrice()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelCleanPrice), new FrameworkPropertyMetadata(typeof(ZalrirenLabelCleanPrice)));
		}
	}
 }
