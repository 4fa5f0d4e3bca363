/*
 * Declares a lookless label control that holds string content, a code text, a unit and a required
 * flag for its template to bind to. It also holds font size, width, color, trimming and wrapping
 * settings. Layout defaults are 12 for the content font size, 150 for the maximum content width,
 * no trimming and no wrapping. Two brush defaults are read from application resources while the
 * type initializes, so a running Application with those resources must exist before the control is
 * first touched.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.BaseControls.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenLabelLabel: Control
    {
        #region DependencyProperty
        public double ContentFontSize
        {
            get { return (double)GetValue(ContentFontSizeProperty); }
            set { SetValue(ContentFontSizeProperty, value); }
        }
        public static readonly DependencyProperty ContentFontSizeProperty =
            DependencyProperty.Register("ContentFontSize", typeof(double), typeof(ZalrirenLabelLabel), new PropertyMetadata(12d));

        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set { SetValue(IsRequiredProperty, value); }
        }
        /// <summary>
        /// Defaults to false; the property only stores the flag, and any marker for it must come
        /// from the template.
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty =
                DependencyProperty.Register("IsRequired", typeof(bool), typeof(ZalrirenLabelLabel), new PropertyMetadata(false));

        public double MaxContentWidth
        {
            get { return (double)GetValue(MaxContentWidthProperty); }
            set { SetValue(MaxContentWidthProperty, value); }
        }
        /// <summary>
        /// Defaults to 150; with no validation callback registered, any double is accepted,
        /// including NaN or a negative value.
        /// </summary>
        public static readonly DependencyProperty MaxContentWidthProperty =
            DependencyProperty.Register("MaxContentWidth", typeof(double), typeof(ZalrirenLabelLabel), new PropertyMetadata(150d));

        public string Content
        {
            get { return (string)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
        /// <summary>
        /// Content is declared here as a string with a null default; Control itself has no Content
        /// property, so nothing is hidden.
        /// </summary>
        public static readonly DependencyProperty ContentProperty =
                DependencyProperty.Register("Content", typeof(string), typeof(ZalrirenLabelLabel), new PropertyMetadata(null));

        public ZalrirenNumberInputUnit Unit
        {
            get { return (ZalrirenNumberInputUnit)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }
        /// <summary>
        /// Null by default, meaning no unit object is attached.
        /// </summary>
        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register("Unit", typeof(ZalrirenNumberInputUnit), typeof(ZalrirenLabelLabel), new PropertyMetadata(null));

        public Brush UnitTextForeground
        {
            get { return (Brush)GetValue(UnitTextForegroundProperty); }
            set { SetValue(UnitTextForegroundProperty, value); }
        }
        /// <summary>
        /// The default brush is looked up through Application.Current once, when the type is first used, so
        /// an application resource with this key must already exist then, or FindResource throws
        /// and type initialization fails.
        /// </summary>
        public static readonly DependencyProperty UnitTextForegroundProperty =
                        DependencyProperty.Register("UnitTextForeground", typeof(Brush), typeof(ZalrirenLabelLabel), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZalrirenColors.TextBoxFore)));

        public string CodeText
        {
            get { return (string)GetValue(CodeTextProperty); }
            set { SetValue(CodeTextProperty, value); }
        }
        public static readonly DependencyProperty CodeTextProperty =
                                DependencyProperty.Register("CodeText", typeof(string), typeof(ZalrirenLabelLabel), new PropertyMetadata(null));

        public SolidColorBrush ContentForeGround
        {
            get { return (SolidColorBrush)GetValue(ContentForeGroundProperty); }
            set { SetValue(ContentForeGroundProperty, value); }
        }
        /// <summary>
        /// Like UnitTextForeground, this default is fetched through Application.Current during type
        /// initialization. If Application.Current is still null then, as in a host without a WPF
        /// Application, the access throws and the type cannot be used. That one brush is the shared
        /// default for every instance.
        /// </summary>
        public static readonly DependencyProperty ContentForeGroundProperty =
            DependencyProperty.Register("ContentForeGround", typeof(SolidColorBrush), typeof(ZalrirenLabelLabel), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZalrirenColors.CtrlFore)));

        public System.Windows.TextTrimming TextTrimming
        {
            get { return (TextTrimming)this.GetValue(TextTrimmingProperty); }
            set { this.SetValue(TextTrimmingProperty, value); }
        }

        /// <summary>
        /// FrameworkPropertyMetadata with only a default value behaves like the PropertyMetadata
        /// used above, because no layout or inheritance flags are set.
        /// </summary>
        public static readonly System.Windows.DependencyProperty TextTrimmingProperty =
            System.Windows.DependencyProperty.Register("TextTrimming", typeof(TextTrimming), typeof(ZalrirenLabelLabel), new FrameworkPropertyMetadata(System.Windows.TextTrimming.None));

        public System.Windows.TextWrapping TextWrapping
        {
            get { return (TextWrapping)this.GetValue(TextWrappingProperty); }
            set { this.SetValue(TextWrappingProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty TextWrappingProperty =
            System.Windows.DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(ZalrirenLabelLabel), new FrameworkPropertyMetadata(System.Windows.TextWrapping.NoWrap));
        #endregion

        static ZalrirenLabelLabel()
        {
            // Points the default style key at this type, so the look comes from a theme style
            // keyed by ZalrirenLabelLabel.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelLabel), new FrameworkPropertyMetadata(typeof(ZalrirenLabelLabel)));
        }
    }
}
