/*
 * A DpiAwareWindow whose default style key is its own type, so the theme's style for this window
 * class applies.
 */
using System.Windows;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Window coloured by the theme.
    /// </summary>
    public class ZalrirenWindow : DpiAwareWindow
    {
        static ZalrirenWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenWindow), new FrameworkPropertyMetadata(typeof(ZalrirenWindow)));
        }
    }
}
