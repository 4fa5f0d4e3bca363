/*
 * Enables a control from a comma-separated list of codes: the result is true only when the list is
 * non-empty and none of its items is exactly "0".
 */
using ZALRIREN.Framework.BaseControls.Converters;
using System;
using System.Linq;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    public class BondExerciseTypeEnableConverter : ValueCvt<BondExerciseTypeEnableConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool result = false;
            if (value != null && value != DependencyProperty.UnsetValue && !string.IsNullOrEmpty(System.Convert.ToString(value)))
            {
                //"0,1,2"
                var defaultValues = System.Convert.ToString(value).Split(',');
                // Split always returns at least one item, so the "0" check decides the result:
                // "1,2" gives true and "0,1" gives false. Null, unset or empty input never reaches
                // here and stays false.
                if (defaultValues.Any() && !defaultValues.Contains("0"))
                    result = true;
            }
            return result;
        }
    }
}
