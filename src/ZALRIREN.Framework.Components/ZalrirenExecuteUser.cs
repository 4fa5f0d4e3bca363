/*
 * Templated control with no logic of its own; overriding the default style key makes WPF apply the
 * theme style keyed by this type.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenExecuteUser:Control
    {
        static ZalrirenExecuteUser()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenExecuteUser), new FrameworkPropertyMetadata(typeof(ZalrirenExecuteUser)));
        }
        public ZalrirenExecuteUser()
        {
        }

    }
}
