/*
 * Date picker preset used as the base for titled date fields. It takes no tab stop, has no clear
 * button, is at most 200 wide and has a fixed left margin. It uses the application's
 * ToolTipErrorTemplate as its validation error template when that resource exists.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenTitleDatePicker : TitleDatePicker
    {
        public ZalrirenTitleDatePicker()
        {
            SetCurrentValue(IsTabStopProperty, false);
            SetCurrentValue(MaxWidthProperty, 200.0);
            SetCurrentValue(IsClearButtonEnabledProperty, false);
            SetCurrentValue(MarginProperty, new Thickness(109.5, 0, 0, 8));
            // TryFindResource returns null for a missing key instead of throwing. A resource that
            // is absent, or that is not a ControlTemplate, leaves the inherited error template in
            // place.
            var validate = Application.Current.TryFindResource("ToolTipErrorTemplate");
            if (validate != null)
            {
                var controlTemplate = validate as ControlTemplate;
                if (controlTemplate != null)
                {
                    SetCurrentValue(ErrorTemplateProperty, controlTemplate);
                }
            }
        }
    }
}
