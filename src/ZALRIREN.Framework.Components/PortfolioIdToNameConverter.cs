/*
 * Turns a portfolio id into its portfolio name by searching the global portfolio list held in the
 * components context; only one-way conversion is supported.
 */
using ZALRIREN.Framework.Models;
using System;
using System.Linq;
using System.Windows.Data;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 组合Id转换组合名称（投资组合->风险总览）
    /// </summary>
    public class PortfolioIdToNameConverter : IValueConverter
    {
        public static PortfolioIdToNameConverter Cvt = new PortfolioIdToNameConverter();
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int portfolioId;
            string result = null;
            IComponentsContext context = ComponentsContextFactory.Inst.GetContext();
            // Null is returned when the context is missing, the value is null, or its text isn't
            // an integer, e.g. "12a".
            if (context != null &&
                value != null &&
                int.TryParse(System.Convert.ToString(value), out portfolioId))
            {
                // The first portfolio with a matching id wins; when none matches, the
                // null-conditional operator yields null instead of throwing.
                result = context.DataCenterContext.GlobalData.AllPortfolios.FirstOrDefault(p => p.portfolio_id == portfolioId)?.portfolio_name;

            }
            return result;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
