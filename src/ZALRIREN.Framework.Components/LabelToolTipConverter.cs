/*
 * Builds a label's text from a multi-binding of the value, its remark and a Visibility flag,
 * joining the value and remark only while the flag is Visible.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Label加备注，备注不为空显示'值+备注'，反之显示值
    /// </summary>
    public class LabelToolTipConverter : IMultiValueConverter
    {
        public static LabelToolTipConverter Cvt = new LabelToolTipConverter();
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = values[0] as string;
            // The third input is cast to Visibility, so the binding must supply one in that
            // position.
            if(values.Length == 3 && (Visibility)values[values.Length - 1] == Visibility.Visible)//_isShowToolTip
            {
                // The Visibility itself isn't a string, so at most the first two inputs count.
                // Only when both are non-blank are they joined, e.g. "100" and "note" give "100
                // note"; otherwise the first value alone is returned.
                var infos = values.Where(p => p is string).Where(p => !String.IsNullOrWhiteSpace(p as string));
                if(infos.Count()==2)
                    result = String.Join(" ", infos);
            }
            
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
