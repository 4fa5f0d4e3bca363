/*
 * Maps a message status string to a brush: "1" is success, "2" error and "3" warning, each looked
 * up in the application resources; any other value gets white. Conversion is one-way.
 */
using ZALRIREN.Framework.BaseControls.Windows;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class MessageStatusColorConverter : IValueConverter
    {
        public static MessageStatusColorConverter Cvt = new MessageStatusColorConverter();
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A fresh white brush is created on every call.
            var defaultColor = new SolidColorBrush(System.Windows.Media.Colors.White);
            // Only strings match, so an integer 1 falls through to white. These codes differ from
            // CheckStatusColorConverter, where 1 means error and 3 means success.
            var checkStatus = value as string;
            if (checkStatus != null)
            {
                switch (checkStatus)
                {
                    case "1":
                        //成功
                        return (SolidColorBrush)Application.Current.FindResource(ZalrirenColors.StatusSuccess);

                    case "2":
                        //错误
                        return (SolidColorBrush)Application.Current.FindResource(ZalrirenColors.StatusError);

                    case "3":
                        //警告
                        return (SolidColorBrush)Application.Current.FindResource(ZalrirenColors.StatusWarning);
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
