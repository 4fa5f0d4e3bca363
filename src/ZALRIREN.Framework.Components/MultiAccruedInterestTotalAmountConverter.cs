/*
 * A multi-binding converter that computes the total accrued interest from the accrued interest per
 * hundred and the face value. It calls the formula service of the components context and asks for
 * two decimal places. Any unusable input gives null; ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 应计利息总额( = 百元利息*面值 /100)
    /// </summary>
    public class MultiAccruedInterestTotalAmountConverter : IMultiValueConverter
    {
        public static MultiAccruedInterestTotalAmountConverter Cvt = new MultiAccruedInterestTotalAmountConverter();
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            decimal? result = null;
            IComponentsContext context = ComponentsContextFactory.Inst.GetContext();

            // Exactly two inputs are expected, accrued interest first and face value second; any
            // other count returns null.
            if (values != null && values != DependencyProperty.UnsetValue && values.Length == 2)
            {
                var accruedInterestObj = values[0];//应计利息
                var hundredOwnersEquityObj = values[1];//面值

                decimal tmpAccruedInterest, tmpHundredOwnersEquity;
                // Both inputs are parsed from their string form with the current culture, so a
                // blank or non-numeric value stops the calculation.
                if (decimal.TryParse(System.Convert.ToString(accruedInterestObj), out tmpAccruedInterest) &&
                    decimal.TryParse(System.Convert.ToString(hundredOwnersEquityObj), out tmpHundredOwnersEquity))
                {
                    // Unlike the per-hundred converter, the result is not rounded again here, so
                    // its precision is whatever the service returns for the requested 2.
                    result = context.DataCenterContext.FormulaService.CalAccruedInterestTotalAmount(tmpAccruedInterest, tmpHundredOwnersEquity, 2);//默认结果保留2位小数
                }
            }
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
