/*
 * Converts between an integer time of day written as HHmmss digits and its text form, such as
 * 93015 and "09:30:15". Convert formats the value for display and falls back to "--"; ConvertBack
 * rebuilds the integer from a DateTime or from text in either separator style.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace ZALRIREN.Framework.Components
{
    public class IntTimeToStringConveter : IValueConverter
    {
        public static IntTimeToStringConveter Cvt { get; private set; } = new IntTimeToStringConveter();
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This placeholder is kept for anything that isn't a convertible integer.
            string result = "--";
            try
            {

                if (value is int)
                {
                    var strVal = value.ToString();
                    // An hour before 10 loses its leading zero as an int, so 93015 has five digits
                    // and is padded to "093015".
                    if (strVal.Trim().Length == 5)
                    {
                        strVal = "0" + strVal.Trim();
                    }

                    // Any other length, such as 0 or 1234, is not formatted and stays "--".
                    if (!string.IsNullOrEmpty(strVal) &&
                        strVal.Trim().Length == 6)
                    {
                        // An out-of-range value such as 250000 throws here and is swallowed by the
                        // catch, so it also shows "--".
                        var time = DateTime.ParseExact(strVal, "HHmmss", System.Globalization.CultureInfo.CurrentCulture);
                        // Parameter "1" selects dashes, so 93015 becomes "09-30-15"; any other
                        // parameter gives "09:30:15".
                        if (parameter != null && parameter.Equals("1"))
                        {
                            result = time.ToString("HH-mm-ss");
                        }
                        else
                        {
                            result = time.ToString("HH:mm:ss");
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int? result = null;
            if (value is DateTime)
            {
                var time = (DateTime)value;
                // Packs the time back into HHmmss digits: 09:30:15 gives 9*10000 + 30*100 + 15 =
                // 93015.
                result = time.Hour * 10000 + time.Minute * 100 + time.Second;
            }
            else if (value != null)
            {
                DateTime time;
                // Accepts both output styles of Convert, parsed with the invariant culture; text
                // in neither form, and null, return null.
                if (DateTime.TryParseExact(value.ToString().Trim(), new[] { "HH:mm:ss", "HH-mm-ss" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time))
                {
                    result = time.Hour * 10000 + time.Minute * 100 + time.Second;
                }
            }
            return result;
        }
    }
}
