/*
 * Radio-button list subclass that only redirects its default style key, keeping the title,
 * required and read-only properties it inherits.
 */
namespace ZALRIREN.Framework.Components
{
    using System.Windows;
    using System.Windows.Controls;

    public class ZalrirenLabelLiquidationType : ZalrirenLabelRadioButtonSelect
    {
        static ZalrirenLabelLiquidationType()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelLiquidationType), new FrameworkPropertyMetadata(typeof(ZalrirenLabelLiquidationType)));
        }
    }
}
