using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 撤单撤改转换器
    /// </summary>
    public class OrderOperationButtonVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// 获取单例模式的实例对象
        /// </summary>
        public static OrderOperationButtonVisibilityConverter Cvt { get; private set; } = new OrderOperationButtonVisibilityConverter();

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter picks one of five buttons by "1" to "5"; a non-string parameter, or
            // any other text, makes the button collapsed.
            if (parameter is string param)
            {
                // The value must be a boxed int of 1; a 1 of any other numeric type falls into the
                // last branch.
                if (value != null && value is int && (int)value == 1)
                {
                    switch (param)
                    {
                        // For status 1, button 2 is hidden and buttons 1, 3, 4 and 5 are shown.
                        case "1": return Visibility.Visible;
                        case "2": return Visibility.Collapsed;
                        case "3": return Visibility.Visible;
                        case "4": return Visibility.Visible;
                        case "5": return Visibility.Visible;
                    }
                }
                else if (value == null)
                {
                    // With no value, button 3 is hidden and all the others are shown.
                    switch (param)
                    {
                        case "1": return Visibility.Visible;
                        case "2": return Visibility.Visible;
                        case "3": return Visibility.Collapsed;
                        case "4": return Visibility.Visible;
                        case "5": return Visibility.Visible;
                    }
                }
                else
                {
                    // For any other value, only button 3 is shown.
                    switch (param)
                    {
                        case "1": return Visibility.Collapsed;
                        case "2": return Visibility.Collapsed;
                        case "3": return Visibility.Visible;
                        case "4": return Visibility.Collapsed;
                        case "5": return Visibility.Collapsed;
                    }
                }
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
