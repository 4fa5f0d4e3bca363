/*
 * A ToggleButton that takes its look from the theme style keyed by its own type instead of
 * ToggleButton's.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// On/off switch.
    /// </summary>
    public class ZalrirenSwitch : ToggleButton
    {
        static ZalrirenSwitch()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenSwitch), new FrameworkPropertyMetadata(typeof(ZalrirenSwitch)));
        }
    }
}
