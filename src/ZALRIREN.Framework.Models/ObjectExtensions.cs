/*
 * Turns values into display strings for amounts, rates and dates. Each numeric helper checks
 * whether the boxed value is exactly a double or a decimal, scales it if needed and applies a
 * format string; any other type, including int and null, yields "--". string.Format is called
 * without a provider, so separators and the percent symbol follow the current culture. ToDate
 * instead hands the value's string form to ConvertDateFormat.
 */
using Alnonex.Framework.Utility.Extensions;

namespace ZALRIREN.Framework.Models
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// 日期格式化
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToDate(this object param)
        {
            // Unlike the numeric helpers there is no type check: a null param throws on ToString,
            // and any other object goes through its own string form.
            return param.ToString().ConvertDateFormat();
        }

        /// <summary>
        /// 转万元,不带单位
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToTenThousandYuan(this object param)
        {
            // The is-checks match only the exact boxed type, so a boxed int of 50000 shows as "--"
            // rather than 5.00. The double and decimal branches share one format, so both types
            // render alike.
            if (param is double)
            {
                var value = (double)param;

                // Divides by ten thousand and rounds to two decimals with grouping: 12,345,678.9
                // becomes 1,234.57 under a culture with comma groups and a decimal point.
                return string.Format("{0:#,##0.00}", value / 10000.0);
            }

            if (param is decimal)
            {
                var value = (decimal)param;

                return string.Format("{0:#,##0.00}", value / 10000.0m);
            }

            return "--";
        }

        /// <summary>
        /// 转万元,带单位
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToTenThousandYuanWithUnit(this object param)
        {
            if (param is double)
            {
                var value = (double)param;

                // Same scaling and rounding as ToTenThousandYuan with the unit appended, so 50000
                // gives 5.00万元; the W variant below appends W instead.
                return string.Format("{0:#,##0.00}万元", value / 10000.0);
            }

            if (param is decimal)
            {
                var value = (decimal)param;

                return string.Format("{0:#,##0.00}万元", value / 10000.0m);
            }

            return "--";
        }

        /// <summary>
        /// 转万元,带W单位
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToTenThousandYuanWithUnitW(this object param)
        {
            if (param is double)
            {
                var value = (double)param;

                return string.Format("{0:#,##0.00}W", value / 10000.0);
            }

            if (param is decimal)
            {
                var value = (decimal)param;

                return string.Format("{0:#,##0.00}W", value / 10000.0m);
            }

            return "--";
        }

        /// <summary>
        /// 转换为bps不带单位,股数*10000
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToBps(this object param)
        {
            // Multiplies by ten thousand with no rounding format, so the digits shown depend on
            // the type. 0.0125m gives 125.0000 because decimal keeps the operand's scale, while a
            // double prints in its default form.
            if (param is double)
            {
                var value = (double)param;

                return string.Format("{0}", value * 10000.0);
            }

            if (param is decimal)
            {
                var value = (decimal)param;

                return string.Format("{0}", value * 10000m);
            }

            return "--";
        }

        /// <summary>
        /// 转换为bps带单位,股数*10000
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToBpsWithUnit(this object param)
        {
            if (param is double)
            {
                var value = (double)param;

                return string.Format("{0}bps", value * 10000.0);
            }

            if (param is decimal)
            {
                var value = (decimal)param;

                return string.Format("{0}bps", value * 10000m);
            }

            return "--";
        }

        /// <summary>
        /// 转换为百分比不带单位,百分比保留4位小数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToPercent(this object param)
        {
            // Scales by 100 itself and prints four decimals with no sign, so 0.035 gives 3.5000.
            // ToPercentWithUnit reaches the same digits through the p4 format, which does the
            // multiplication.
            if (param is double)
            {
                var value = (double)param;

                return string.Format("{0:0.0000}", value * 100);
            }

            if (param is decimal)
            {
                var value = (decimal)param;

                return string.Format("{0:0.0000}", value * 100m);
            }

            return "--";
        }

        /// <summary>
        /// 转换为百分比带单位,百分比保留4位小数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToPercentWithUnit(this object param)
        {
            // The p format scales by 100 and adds the culture's percent symbol, so the input is a
            // fraction: 0.035 gives 3.5000% in en-US.
            if (param is double)
            {
                var value = (double)param;
                return string.Format("{0:p4}", value);//百分比保留4位小数
            }

            if (param is decimal)
            {
                var value = (decimal)param;
                return string.Format("{0:p4}", value);//百分比保留4位小数
            }

            return "--";
        }

        /// <summary>
        /// 转换为百分比带单位,百分比保留2位小数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToPercentWithUnitByPrecisiontwo(this object param)
        {
            // Same as ToPercentWithUnit but with two decimals: 0.035 gives 3.50%.
            if (param is double)
            {
                var value = (double)param;
                return string.Format("{0:p2}", value);
            }

            if (param is decimal)
            {
                var value = (decimal)param;
                return string.Format("{0:p2}", value);
            }

            return "--";
        }

        /// <summary>
        /// 转换为元，保留4位小数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToYuan(this object param)
        {
            // No scaling: the value is shown in yuan with grouping and four decimals, so
            // 1234567.891 gives 1,234,567.8910; ToYuanWithUnit also appends 元.
            if (param is double)
            {
                var value = (double)param;

                return string.Format("{0:#,##0.0000}", value);
            }

            if (param is decimal)
            {
                var value = (decimal)param;

                return string.Format("{0:#,##0.0000}", value);
            }

            return "--";
        }

        /// <summary>
        /// 转换为元带单位，保留4位小数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ToYuanWithUnit(this object param)
        {
            if (param is double)
            {
                var value = (double)param;

                return string.Format("{0:#,##0.0000}元", value);
            }

            if (param is decimal)
            {
                var value = (decimal)param;

                return string.Format("{0:#,##0.0000}元", value);
            }

            return "--";
        }
    }
}
