/*
 * WPF value converter that inverts a bool into visibility: true collapses the element and false
 * makes it visible. Any non-bool value, including null, is returned unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class ReverseBoolToVisibilityCvt : ZALRIREN.Framework.BaseControls.Converters.ValueCvt<ReverseBoolToVisibilityCvt>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                bool flag = (bool)value;
                return flag ? Visibility.Collapsed : Visibility.Visible;
            }
            return value;
        }
    }
}
