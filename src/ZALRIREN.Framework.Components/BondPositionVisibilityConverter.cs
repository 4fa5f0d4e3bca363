/*
 * Shows an element only when a BondPositionUnitEnum value's underlying integer equals the number
 * passed as the converter parameter, and collapses it otherwise.
 */
using ZALRIREN.Framework.BaseControls.Converters;
using System;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    public class BondPositionVisibilityConverter : ValueCvt<BondPositionVisibilityConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility visibility = Visibility.Collapsed;
            int cmpNum;
            // A parameter that isn't an integer, or a value of any other type, leaves the result
            // Collapsed; with parameter "1", only the enum member whose value is 1 is Visible.
            if (int.TryParse(System.Convert.ToString(parameter), out cmpNum)
                && value is BondPositionUnitEnum)
            {

                var uintVal = (BondPositionUnitEnum)value;

                if (((int)uintVal) == cmpNum)
                {
                    visibility = Visibility.Visible;
                }
            }

            return visibility;
        }
    }
}
