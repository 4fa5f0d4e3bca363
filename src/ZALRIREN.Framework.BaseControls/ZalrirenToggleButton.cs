/*
 * A ToggleButton whose default style key is its own type, so the theme's style for this class
 * applies instead of ToggleButton's.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Toggle button.
    /// </summary>
    public class ZalrirenToggleButton : ToggleButton
    {
        static ZalrirenToggleButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenToggleButton), new FrameworkPropertyMetadata(typeof(ZalrirenToggleButton)));
        }
    }
}
