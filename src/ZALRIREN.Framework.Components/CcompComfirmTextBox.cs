/*
 * Declares a lookless control that carries a label text, a confirmation text and a required flag
 * for its template to bind to. All three are dependency properties, so they can be bound and
 * styled; the texts default to an empty string and the flag to false.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CcompComfirmTextBox : Control
    {
        #region DependencyProperty
        public string ComfirmText
        {
            get { return (string)GetValue(ComfirmTextProperty); }
            set { SetValue(ComfirmTextProperty, value); }
        }
        public static readonly DependencyProperty ComfirmTextProperty =
                DependencyProperty.Register("ComfirmText", typeof(string), typeof(CcompComfirmTextBox), new PropertyMetadata(""));

        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }
        public static readonly DependencyProperty LabelTextProperty =
                DependencyProperty.Register("LabelText", typeof(string), typeof(CcompComfirmTextBox), new PropertyMetadata(""));

        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set { SetValue(IsRequiredProperty, value); }
        }
        public static readonly DependencyProperty IsRequiredProperty =
                DependencyProperty.Register("IsRequired", typeof(bool), typeof(CcompComfirmTextBox), new PropertyMetadata(false));
        #endregion
        static CcompComfirmTextBox()
        {
            // Points the default style key at this type, so the look comes from a theme style
            // keyed by CcompComfirmTextBox; without a template, a Control renders nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CcompComfirmTextBox), new FrameworkPropertyMetadata(typeof(CcompComfirmTextBox)));
        }

    }
}
