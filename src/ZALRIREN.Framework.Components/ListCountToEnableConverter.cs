/*
 * Enables list actions by item count: an IList with more than one item gives true, or, when an
 * integer parameter is supplied, an IList with at least that many items.
 */
using ZALRIREN.Framework.BaseControls.Converters;
using System;
using System.Collections;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 判断集合的Count是否大于某数，大于指定数的（或未指定：大于1）返回true，反之返回false，适用于列表类操作控件
    /// <para>可指定参数大于符合当前数量的返回true</para>
    /// </summary>
    public class ListCountToEnableConverter : ValueCvt<ListCountToEnableConverter>
    {
        /// <summary>
        /// 转换器，将集合清单转换为是否可用（大于1返回true,反之返回false）
        /// </summary>
        /// <param name="value">集合</param>
        /// <param name="targetType"></param>
        /// <param name="parameter">比较数量</param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool result = false;
            if (value != null)
            {
                // A value that doesn't implement IList always gives false.
                var collection = value as IList;
                if (collection != null)
                {
                    int cmpNum;
                    // With a parameter the test is inclusive: parameter "3" with three items gives
                    // true. A parameter that isn't an integer falls back to the default rule.
                    if (parameter != null && int.TryParse(System.Convert.ToString(parameter), out cmpNum))
                    {
                        if (collection.Count >= cmpNum)
                        {
                            result = true;
                        }
                    }
                    else if (collection.Count > 1)
                    {
                        result = true;
                    }
                }

            }

            return result;
        }
    }
}
