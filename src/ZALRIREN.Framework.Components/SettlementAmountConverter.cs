/*
 * Computes a settlement amount from three bound values, taken in order as clean price, settlement
 * size and accrued interest, and rounds it to two decimals. Incomplete input gives the string
 * "--", while text that does not parse gives the int 0. Callers can therefore receive a string, a
 * decimal or an int.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 计算应收应付
    /// </summary>
    public class SettlementAmountConverter : IMultiValueConverter
    {
        /// <summary>
        /// 获取单例模式的实例对象
        /// </summary>
        public static SettlementAmountConverter Cvt { get; private set; } = new SettlementAmountConverter();

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Count() != 3 || values.Any(p => p == null || p == DependencyProperty.UnsetValue))
            {
                return "--";
            }
            // Both ToString and this parse use the current culture.
            if (double.TryParse(values[0].ToString(), out double cleanPrice))
            {
                if (double.TryParse(values[1].ToString(), out double settlementSize))
                {
                    if (double.TryParse(values[2].ToString(), out double accruedInterest))
                    {
                        // Example: price 100, size 5 and interest 2 give 5*(100+2)*10000/100 =
                        // 51000.
                        double interestAmount = (settlementSize * (cleanPrice + accruedInterest) * 10000) / 100;
                        if (decimal.TryParse(interestAmount.ToString(), out decimal amount))
                        {
                            // Math.Round on a decimal rounds halves to even, so 0.125 becomes
                            // 0.12.
                            return Math.Round(amount, 2);
                        }
                    }
                }
            }
            return 0;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
