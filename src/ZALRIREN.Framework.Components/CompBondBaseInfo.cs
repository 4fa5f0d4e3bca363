/*
 * Declares a control without properties whose whole appearance comes from the theme style keyed by
 * its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompBondBaseInfo : Control
    {
        static CompBondBaseInfo()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompBondBaseInfo), new FrameworkPropertyMetadata(typeof(CompBondBaseInfo)));
        }
    }
}
