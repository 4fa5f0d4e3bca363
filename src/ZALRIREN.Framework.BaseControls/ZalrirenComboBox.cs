using System.Windows;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Drop-down list whose items can be filtered by typing: a search box that lists its items on
    /// focus and has a drop-down button.
    /// </summary>
    public class ZalrirenComboBox : ZalrirenSearchBox
    {
        static ZalrirenComboBox()
        {
            // Only the defaults change for this type. Each instance can still turn off search on
            // focus or the drop-down button.
            SearchOnFocusProperty.OverrideMetadata(typeof(ZalrirenComboBox), new PropertyMetadata(true));
            IsDropDownButtonEnabledProperty.OverrideMetadata(typeof(ZalrirenComboBox), new PropertyMetadata(true));
        }
    }
}
