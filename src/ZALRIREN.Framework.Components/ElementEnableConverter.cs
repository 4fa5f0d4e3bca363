/*
 * Tells a binding whether a trade element can be edited. The answer is true when the view model's
 * list is null, or when the list holds the element number given as the parameter.
 */
using ZALRIREN.Framework.BaseControls.Converters;
using System;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 交易要素是否可操作：值为视图模型的 EnableElements，参数为要素编号（ElementEnum）；
    /// EnableElements 为 null 时全部可操作
    /// </summary>
    public class ElementEnableConverter : ValueCvt<ElementEnableConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var elements = value as List<int>;
            // A parameter that does not parse as an integer gives false; e.g. parameter "3" with
            // list [1,3] gives true, with [1,2] false.
            return elements == null || (int.TryParse(System.Convert.ToString(parameter), out int element) && elements.Contains(element));
        }
    }
}
