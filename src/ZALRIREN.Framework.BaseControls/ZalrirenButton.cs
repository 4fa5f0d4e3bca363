using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Button of the forms and dialogs.
    /// </summary>
    public class ZalrirenButton : Button
    {
        static ZalrirenButton()
        {
            // Keys the default style to this type, so the theme's ZalrirenButton style replaces
            // Button's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenButton), new FrameworkPropertyMetadata(typeof(ZalrirenButton)));
        }
    }
}
