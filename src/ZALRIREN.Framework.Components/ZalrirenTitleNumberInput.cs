/*
 * Configures a titled number input for form use. Its constructor caps the width at 200, disallows
 * negative numbers, enables separators, disables the clear button, applies a fixed margin and
 * marks the field required. It also adopts the ToolTipErrorTemplate resource as the validation
 * template when that resource is a ControlTemplate. Because SetCurrentValue is used, values later
 * set in XAML or through bindings on these properties replace the defaults.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenTitleNumberInput : TitleNumberInput
    {
        public ZalrirenTitleNumberInput()
        {
            this.SetCurrentValue(FrameworkElement.MaxWidthProperty, 200d);
            this.SetCurrentValue(ZalrirenNumberInput.AllowMinusProperty, false);
            this.SetCurrentValue(ZalrirenNumberInput.AllowSeparatorProperty, true);
            this.SetCurrentValue(ZalrirenTextBox.IsClearButtonEnabledProperty, false);
            this.SetCurrentValue(FrameworkElement.MarginProperty, new Thickness(109.5, 0, 0, 8));
            this.SetCurrentValue(RequiredFlag.IsRequiredProperty, true);
            var tmpl = Application.Current.TryFindResource("ToolTipErrorTemplate");
            if (tmpl != null)
            {
                ControlTemplate temp = tmpl as ControlTemplate;
                if (temp != null)
                {
                    this.SetCurrentValue(Validation.ErrorTemplateProperty, temp);
                }
            }
        }
    }
}
