/*
 * Maps an integer check status to a pack URI string for a status image in the BaseControls
 * assembly: 1 gives error.png, 2 Warning.png and 3 Success.png. Only Convert is usable;
 * ConvertBack throws.
 */
using System;
using System.Windows.Data;

namespace ZALRIREN.Framework.Components
{
    public class CheckStatusImageConverter : IValueConverter
    {
        public static CheckStatusImageConverter Cvt = new CheckStatusImageConverter();
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The warning image is also the fallback, so a non-integer value or any other number,
            // such as 0, shows the same icon as status 2.
            string path = @"pack://application:,,,/ZALRIREN.Framework.BaseControls;component/Resources/Warning.png";
            if (value is int)
            {
                var checkStatus = (int)value;
                switch (checkStatus)
                {
                    case 1:
                        //错误
                        path = @"pack://application:,,,/ZALRIREN.Framework.BaseControls;component/Resources/error.png";
                        break;
                    case 2:
                        //警告
                        path = @"pack://application:,,,/ZALRIREN.Framework.BaseControls;component/Resources/Warning.png";
                        break;
                    case 3:
                        //成功
                        path = @"pack://application:,,,/ZALRIREN.Framework.BaseControls;component/Resources/Success.png";
                        break;
                    default:
                        break;
                }
            }

            // The result is the URI text, not a loaded image object.
            return path;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
