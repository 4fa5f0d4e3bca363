/*
 * Maps an integer check status to a brush: 1, 2 and 3 pick the error, warning and success brushes
 * from the application resources, and anything else, including non-integers, gets white.
 * Conversion is one-way.
 */
using ZALRIREN.Framework.BaseControls.Windows;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class CheckStatusColorConverter : IValueConverter
    {
        public static CheckStatusColorConverter Cvt = new CheckStatusColorConverter();
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A new white brush is built on every call, even when a status brush is returned
            // instead.
            var defaultColor = new SolidColorBrush(System.Windows.Media.Colors.White);
            if (value is int)
            {
                var checkStatus = (int)value;
                switch (checkStatus)
                {
                    // FindResource searches the application's resources and throws if the key
                    // isn't there, so all three keys must be defined for a valid status to
                    // convert.
                    case 1:
                        //错误
                        return (SolidColorBrush)Application.Current.FindResource(ZalrirenColors.StatusError);

                    case 2:
                        //警告
                        return (SolidColorBrush)Application.Current.FindResource(ZalrirenColors.StatusWarning);
                    case 3:
                        //成功
                        return (SolidColorBrush)Application.Current.FindResource(ZalrirenColors.StatusSuccess);

                    default:
                        break;
                }
            }
            return defaultColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
