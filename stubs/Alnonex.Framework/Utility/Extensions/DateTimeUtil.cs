// Stand-in for the Alnonex platform's date helpers (Alnonex.Framework.Utility.Extensions).
using System;
using System.Globalization;

namespace Alnonex.Framework.Utility.Extensions
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// Turns a yyyyMMdd date such as 20220802 into 2022-08-02; other text is given back as it is.
        /// </summary>
        public static string ConvertDateFormat(this string date)
        {
            DateTime value;
            if (DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }

            return date;
        }

        /// <summary>
        /// Turns date text such as 2022-08-02 or 2022/08/02 into the int 20220802. Text that is
        /// not a date gives 0, or throws when throwOnError is true.
        /// </summary>
        public static int ToStringIntTime(this string date, bool throwOnError = true)
        {
            DateTime value;
            if (DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value.ToStringIntTime();
            }
            if (throwOnError)
            {
                throw new FormatException("Not a date: " + date);
            }
            return 0;
        }

        /// <summary>
        /// Gives the date as the int yyyyMMdd, such as 20220802.
        /// </summary>
        public static int ToStringIntTime(this DateTime date)
        {
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }
    }
}
