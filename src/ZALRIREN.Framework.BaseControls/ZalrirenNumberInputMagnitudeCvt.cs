using System;
using System.Globalization;
using ZALRIREN.Framework.BaseControls.Converters;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Turns the displayed number into the name of its magnitude (万, 千万, 亿 ...), counted on the
    /// value in the base unit: 1234 shown in 万元 is 12340000, "千万".
    /// </summary>
    public class ZalrirenNumberInputMagnitudeCvt : ValueCvt<ZalrirenNumberInputMagnitudeCvt>
    {
        private static readonly string[] Names =
        {
            "个", "十", "百", "千", "万", "十万", "百万", "千万", "亿", "十亿", "百亿", "千亿", "万亿", "十万亿", "百万亿", "千万亿"
        };

        private readonly ZalrirenNumberInputUnit _unit;

        public ZalrirenNumberInputMagnitudeCvt(ZalrirenNumberInputUnit unit)
        {
            _unit = unit;
        }

        /// <summary>
        /// Gives null, which hides the hint, for no value and for values below one.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double display)) return null;
            // With no unit the displayed number is taken as the base value; otherwise the unit's
            // ConvertBack undoes its display scaling first.
            var number = _unit == null ? display : System.Convert.ToDouble(_unit.ConvertBack(display, typeof(double), null, culture));
            number = Math.Abs(number);
            if (number < 1) return null;
            // Counts the digits before the point: 12340000 has a log10 of about 7.09, so the index
            // is 7, 千万. From 10^15 up the last name is used.
            var digits = (int)Math.Floor(Math.Log10(number));
            return Names[Math.Min(digits, Names.Length - 1)];
        }
    }
}
