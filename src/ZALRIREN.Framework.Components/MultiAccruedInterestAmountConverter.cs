/*
 * A multi-binding converter that turns an interest amount and a face value into the accrued
 * interest per hundred, delegating the arithmetic to the formula service of the components
 * context. Missing or invalid inputs yield null, and ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 应计利息(百元利息 = 利息/1000000 * 100)
    /// </summary>
    public class MultiAccruedInterestAmountConverter : IMultiValueConverter
    {
        public static MultiAccruedInterestAmountConverter Cvt = new MultiAccruedInterestAmountConverter();
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            decimal? result = null;
            // The context is fetched on every conversion, before the inputs are checked.
            IComponentsContext context = ComponentsContextFactory.Inst.GetContext();

            // Exactly two inputs are required, interest first and face value second.
            if (values != null && values != DependencyProperty.UnsetValue && values.Length == 2)
            {
                var interestObj = values[0];//利息
                var hundredOwnersEquityObj = values[1];//面值
              
                decimal tmpInterest, tmpHundredOwnersEquity;
                // Each input is read through its string form and parsed with the current culture;
                // an empty or non-numeric input leaves the result null.
                if (decimal.TryParse(System.Convert.ToString(interestObj), out tmpInterest) &&
                    decimal.TryParse(System.Convert.ToString(hundredOwnersEquityObj), out tmpHundredOwnersEquity))
                {
                    result = context.DataCenterContext.FormulaService.CalAccruedInterestAmount(tmpInterest, tmpHundredOwnersEquity, 5);//固收指标精度统一为5位
                    // Rounds the service's result to five decimals again, so the displayed
                    // precision stays at five places whatever the service returns.
                    result = System.Math.Round(result.Value,5);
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
