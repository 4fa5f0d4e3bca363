/*
 * Turns an eight-character yyyyMMdd value, such as a boxed int, into a nullable DateTime.
 * ConvertBack sends a date back through the ToStringIntTime extension.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Alnonex.Framework.Utility.Extensions;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 整数日期转换时间类型
    /// </summary>
    public class IntDateTimeToDateTimeConverter : IValueConverter
    {
        /// <summary>
        /// 获取单例模式的实例对象
        /// </summary>
        public static IntDateTimeToDateTimeConverter Cvt { get; private set; } = new IntDateTimeToDateTimeConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime? result = null;
            // Any parse failure is swallowed, so bad input yields null instead of an exception.
            try
            {
                if (value != null)
                {
                    string dateValue = value.ToString();
                    // The length test trims, but the parse does not, so padded text passes here
                    // yet fails to parse and yields null.
                    if (dateValue.Trim().Length == 8)
                    {
                        result = DateTime.ParseExact(dateValue, "yyyyMMdd", CultureInfo.CurrentCulture);
                    }
                }
            }
            catch (Exception)
            {}
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int? result = null;
            if (value != null)
            {
                // The direct cast makes any value that is not a DateTime throw; the date is
                // formatted as yyyy-MM-dd before the extension produces the int result.
                result = ((DateTime)value).ToString("yyyy-MM-dd").ToStringIntTime(false);
                return result;
            }
            return result;
        }
    }
}
