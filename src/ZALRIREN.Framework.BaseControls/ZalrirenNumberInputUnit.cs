/*
 * Converters between a stored source number and the number shown in the box, each labelled by
 * DisplayName. Convert and ConvertBack parse any value through its string form and hand the double
 * to a subclass's scaling method; null or unparseable values come back as they were. Subclasses
 * either scale by a power of ten or, through NamingUnit, pass the number through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALRIREN.Framework.BaseControls
{
    public abstract class ZalrirenNumberInputUnit : IValueConverter
    {
        public abstract string DisplayName { get; }

        /// <summary>
        /// Parses value.ToString() with the current culture and returns the subclass's boxed
        /// double; with PercentUnit, 0.125 gives 12.5.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)  // Value->Display
        {
            if (value!=null && double.TryParse(value.ToString(), out double valueNumber))
            {
                return ValueToDisplayByUnit(valueNumber);
            }
            return value;
        }

        /// <summary>
        /// Also used by the number input's copy path to turn shown numbers back into source units.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) // Display->Value
        {
            if (value != null && double.TryParse(value.ToString(), out double valueNumber))
            {
                return DisplayToValueByUnit(valueNumber);
            }
            return value;
        }

        protected abstract object ValueToDisplayByUnit(double d);

        protected abstract object DisplayToValueByUnit(double d);
    }

    public class BpsUnit : ZalrirenNumberInputUnit
    {
        public override string DisplayName => "bps";

        protected override object ValueToDisplayByUnit(double d)
        {
            // Example: a source of 0.0025 shows as 25.
            return d * 10000;
        }

        protected override object DisplayToValueByUnit(double d)
        {
            return d / 10000;
        }
    }

    public class PercentUnit : ZalrirenNumberInputUnit
    {
        public override string DisplayName => "%";

        protected override object ValueToDisplayByUnit(double d)
        {
            return d * 100;
        }

        protected override object DisplayToValueByUnit(double d)
        {
            return d / 100;
        }
    }

    public class TenThousandsUnit : ZalrirenNumberInputUnit
    {
        public override string DisplayName => "万元";

        protected override object ValueToDisplayByUnit(double d)
        {
            // Example: a source of 25000 shows as 2.5.
            return d / 10000;
        }

        protected override object DisplayToValueByUnit(double d)
        {
            return d * 10000;
        }
    }

    /// <summary>
    /// A unit that only names the number: the value is shown as it is.
    /// </summary>
    public abstract class NamingUnit : ZalrirenNumberInputUnit
    {
        protected override object ValueToDisplayByUnit(double d)
        {
            return d;
        }

        protected override object DisplayToValueByUnit(double d)
        {
            return d;
        }
    }

    public class YuanUnit : NamingUnit
    {
        public override string DisplayName => "元";
    }

    public class HundredMillionUnit : ZalrirenNumberInputUnit
    {
        public override string DisplayName => "亿元";

        protected override object ValueToDisplayByUnit(double d)
        {
            // Source 250000000 shows as 2.5 in units of a hundred million.
            return d / 100000000;
        }

        protected override object DisplayToValueByUnit(double d)
        {
            return d * 100000000;
        }
    }

    public class DayUnit : NamingUnit
    {
        public override string DisplayName => "天";
    }

    public class PieceUnit : NamingUnit
    {
        public override string DisplayName => "张";
    }

    public class HandUnit : NamingUnit
    {
        public override string DisplayName => "手";
    }
}
