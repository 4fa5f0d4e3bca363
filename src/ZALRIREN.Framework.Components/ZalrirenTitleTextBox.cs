/*
 * Text box preset that is at most 200 wide with a fixed left margin and is not required by
 * default. It uses the application's ToolTipErrorTemplate as its error template when that resource
 * exists.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
	public class ZalrirenTitleTextBox : TitleTextBox
	{
		public ZalrirenTitleTextBox()
        {
            SetCurrentValue(MaxWidthProperty, 200.0);
            SetCurrentValue(MarginProperty, new Thickness(109.5, 0, 0, 8));
            SetCurrentValue(RequiredFlag.IsRequiredProperty, false);
            // A missing resource, or one that is not a ControlTemplate, leaves the inherited error
            // template unchanged.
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
