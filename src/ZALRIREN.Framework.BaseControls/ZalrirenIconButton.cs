/*
 * Points the default style key at this type so the theme's icon-only style applies instead of
 * Button's.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Button showing only an icon.
    /// </summary>
    public class ZalrirenIconButton : Button
    {
        static ZalrirenIconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenIconButton), new FrameworkPropertyMetadata(typeof(ZalrirenIconButton)));
        }
    }
}
