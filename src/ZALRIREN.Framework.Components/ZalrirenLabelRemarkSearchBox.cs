namespace ZALRIREN.Framework.Components
{
    using System.Windows;

    /// <summary>
    /// Remark box of the order forms: a labelled search box that offers the remarks used before.
    /// </summary>
    public class ZalrirenLabelRemarkSearchBox : ZalrirenLabelSearchBox
    {
        /// <summary>
        /// Gives this type its own default style key, so its style can differ from the plain
        /// labelled search box.
        /// </summary>
        static ZalrirenLabelRemarkSearchBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelRemarkSearchBox), new FrameworkPropertyMetadata(typeof(ZalrirenLabelRemarkSearchBox)));
        }
    }
}
