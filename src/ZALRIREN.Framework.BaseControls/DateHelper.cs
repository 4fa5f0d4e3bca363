/*
 * Date helpers for the range picker. They give the first and last day of a date's month, which
 * bound the shown month, and the earlier or later of two dates, which orders a range picked in
 * either order.
 */
using System;

namespace ZALRIREN.Framework.BaseControls
{
    internal static class DateHelper
    {
        internal static DateTime GetDateOfFirstDayInMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        internal static DateTime GetDateOfLastDayInMonth(DateTime date)
        {
            var days = DateTime.DaysInMonth(date.Year, date.Month);
            return new DateTime(date.Year, date.Month, days);
        }

        internal static DateTime Max(DateTime d1, DateTime d2)
        {
            return d1 > d2 ? d1 : d2;
        }

        internal static DateTime Min(DateTime d1, DateTime d2)
        {
            return d1 < d2 ? d1 : d2;
        }
    }
}
