/*
 * Configures a titled search box for form use. Its constructor caps the width at 200, turns on
 * SearchOnFocus, IsAutoMoveFocusToNext and the drop-down button, disables the clear button,
 * applies a fixed margin and marks the field required. It takes ToolTipErrorTemplate as its
 * validation template only when that resource is a ControlTemplate. All values go through
 * SetCurrentValue, so later XAML or bound values on the same properties take over.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenTitleSearchBox : TitleSearchBox
    {
        public ZalrirenTitleSearchBox() : base()
        {
            this.SetCurrentValue(FrameworkElement.MaxWidthProperty, 200d);
            this.SetCurrentValue(Searcher.SearchOnFocusProperty, true);
            this.SetCurrentValue(ZalrirenSearchBox.IsAutoMoveFocusToNextProperty, true);
            this.SetCurrentValue(ZalrirenSearchBox.IsDropDownButtonEnabledProperty, true);
            this.SetCurrentValue(Searcher.IsClearButtonEnabledProperty, false);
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
