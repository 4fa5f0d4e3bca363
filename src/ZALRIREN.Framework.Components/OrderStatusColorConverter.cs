/*
 * Maps an int status code to a themed brush from application resources. Code 7 gets the error
 * brush, codes 8 and 10 through 13 the success brush, and code 2 the warning brush. Any other code
 * or a value that is not an int gets a new white brush. There is no shared Cvt instance, so it
 * must be created where it is used.
 */
using ZALRIREN.Framework.BaseControls.Windows;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class OrderStatusColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SolidColorBrush color = new SolidColorBrush(Colors.White);
            if (value is int @int)
            {
                switch (@int)
                {
                    case 7:
                        // FindResource throws if the key is missing from application resources.
                        return (SolidColorBrush)Application.Current.FindResource(ZalrirenColors.StatusError);

                    case 8:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                        return (SolidColorBrush)Application.Current.FindResource(ZalrirenColors.StatusSuccess);

                    case 2:
                        return (SolidColorBrush)Application.Current.FindResource(ZalrirenColors.StatusWarning);
                }

                return color;
            }
            return color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
