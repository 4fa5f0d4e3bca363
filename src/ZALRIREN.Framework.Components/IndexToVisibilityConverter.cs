/*
 * Makes an element Visible when the value and the converter parameter have the same string form,
 * and Collapsed otherwise.
 */
using System;
using System.Windows;
using ZALRIREN.Framework.BaseControls.Converters;

namespace ZALRIREN.Framework.Components
{
    public class IndexToVisibilityConverter : ValueCvt<IndexToVisibilityConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility visibility = Visibility.Collapsed;
            // Comparing text lets an int 2 match the parameter "2". An unset value is always
            // Collapsed, while a null value with no parameter matches because both convert to an
            // empty string.
            if (value != DependencyProperty.UnsetValue && System.Convert.ToString(value) == System.Convert.ToString(parameter))
            {
                visibility = Visibility.Visible;
            }
            return visibility;
        }
    }
}
