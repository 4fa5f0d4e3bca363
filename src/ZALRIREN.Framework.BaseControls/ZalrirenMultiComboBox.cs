using System.Windows;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Multi-selection drop-down list whose items can be filtered by typing: a multi search box
    /// that lists its items on focus.
    /// </summary>
    public class ZalrirenMultiComboBox : ZalrirenMultiSearchBox
    {
        /// <summary>
        /// Differs from the search box only in that the drop-down opens as soon as the input gets
        /// keyboard focus.
        /// </summary>
        static ZalrirenMultiComboBox()
        {
            SearchOnFocusProperty.OverrideMetadata(typeof(ZalrirenMultiComboBox), new PropertyMetadata(true));
        }
    }
}
