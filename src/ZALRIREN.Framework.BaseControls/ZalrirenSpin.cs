using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Follow steps 1a or 1b and then 2 to use this custom control in a XAML file.
    ///
    /// Step 1a) Using this custom control in a XAML file that exists in the current project.
    /// Add this XmlNamespace attribute to the root element of the markup file where it is 
    /// to be used:
    ///
    ///     xmlns:MyNamespace="clr-namespace:ZALRIREN.Framework.BaseControls"
    ///
    ///
    /// Step 1b) Using this custom control in a XAML file that exists in a different project.
    /// Add this XmlNamespace attribute to the root element of the markup file where it is 
    /// to be used:
    ///
    ///     xmlns:MyNamespace="clr-namespace:ZALRIREN.Framework.BaseControls;assembly=ZALRIREN.Framework.BaseControls"
    ///
    /// You will also need to add a project reference from the project where the XAML file lives
    /// to this project and Rebuild to avoid compilation errors:
    ///
    ///     Right click on the target project in the Solution Explorer and
    ///     "Add Reference"->"Projects"->[Browse to and select this project]
    ///
    ///
    /// Step 2)
    /// Go ahead and use your control in the XAML file.
    ///
    /// <MyNamespace:ZalrirenSpin/>
    ///
    /// </summary>
    public class ZalrirenSpin : Control
    {
        /// <summary>
        /// Registers the default style key so the control takes the theme style keyed by its own
        /// type; without it, the Control base style applies and the spinner has no template to
        /// render.
        /// </summary>
        static ZalrirenSpin()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenSpin), new FrameworkPropertyMetadata(typeof(ZalrirenSpin)));
        }

        #region 属性
        /// <summary>
        /// Running/Stopped
        /// </summary>
        public bool IsActive
        {
            get { return (bool) GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }
        /// <summary>
        /// Defaults to true, so a spinner placed without setting this property is already running.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(nameof(IsActive), typeof(bool), typeof(ZalrirenSpin), new PropertyMetadata(true));

        /// <summary>
        /// Brush
        /// </summary>
        public Brush SpinBrush
        {
            get { return (Brush)GetValue(SpinBrushProperty); }
            set { SetValue(SpinBrushProperty, value); }
        }
        /// <summary>
        /// No default brush is registered, so the value is null until a style, binding or caller
        /// sets one.
        /// </summary>
        public static readonly DependencyProperty SpinBrushProperty = DependencyProperty.Register(nameof(SpinBrush), typeof(Brush), typeof(ZalrirenSpin));
        #endregion

    }
}
