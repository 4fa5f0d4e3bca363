/*
 * Formats an int date held as yyyyMMdd for display, with slashes by default or dashes when the
 * parameter is "1". It shows "--" for anything it cannot read. ConvertBack hands the displayed
 * text to the ToStringIntTime extension.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Alnonex.Framework.Utility.Extensions;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 整数日期转换
    /// </summary>
    public class IntDateTimeToStringConverter : IValueConverter
    {
        /// <summary>
        /// 获取单例模式的实例对象
        /// </summary>
        public static IntDateTimeToStringConverter Cvt { get; private set; } = new IntDateTimeToStringConverter();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = "--";
            try
            {
                // Only a boxed int qualifies; null, a long or a string gives "--".
                if (value is int)
                {
                    string dateValue = value.ToString();
                    // A seven-digit or negative int fails the length test and stays "--".
                    if (!string.IsNullOrEmpty(dateValue) && dateValue.Trim().Length == 8)
                    {
                        DateTime dateTime = DateTime.ParseExact(dateValue, "yyyyMMdd", CultureInfo.CurrentCulture);
                        // Equals against the string "1" matches only a string parameter, not the
                        // int 1.
                        if (parameter != null && parameter.Equals("1"))
                        {
                            result = dateTime.ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            result = dateTime.ToString("yyyy/MM/dd");
                        }
                        
                    }
                }
            }
            catch (Exception)
            { }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString().ToStringIntTime(false);
        }
    }
}
