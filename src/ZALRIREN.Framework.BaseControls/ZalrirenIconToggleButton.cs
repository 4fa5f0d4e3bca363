/*
 * Points the default style key at this type so the theme's icon-only style applies instead of the
 * plain ToggleButton style.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Toggle button showing only an icon.
    /// </summary>
    public class ZalrirenIconToggleButton : ToggleButton
    {
        static ZalrirenIconToggleButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenIconToggleButton), new FrameworkPropertyMetadata(typeof(ZalrirenIconToggleButton)));
        }
    }
}
