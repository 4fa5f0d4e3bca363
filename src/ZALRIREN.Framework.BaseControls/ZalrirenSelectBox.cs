/*
 * A ComboBox subclass whose look comes from the theme style keyed by its own type. Its
 * ErrorTemplateProperty is the same identifier as Validation.ErrorTemplateProperty.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Drop-down list without text input.
    /// </summary>
    public class ZalrirenSelectBox : ComboBox
    {
        public static readonly DependencyProperty ErrorTemplateProperty = Validation.ErrorTemplateProperty;

        static ZalrirenSelectBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenSelectBox), new FrameworkPropertyMetadata(typeof(ZalrirenSelectBox)));
        }
    }
}
