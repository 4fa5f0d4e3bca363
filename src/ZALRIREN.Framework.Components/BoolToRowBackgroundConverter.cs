/*
 * Maps a boolean-like binding value to a row background: true becomes dark gray, while false, null
 * or text that does not parse as a bool stays transparent. One shared instance is exposed through
 * Cvt for use in bindings.
 */
using ZALRIREN.Framework.ThemeManagement;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class BoolToRowBackgroundConverter : IValueConverter
    {
        /// <summary>
        /// 获取单例模式的实例对象
        /// </summary>
        public static BoolToRowBackgroundConverter Cvt { get; private set; } = new BoolToRowBackgroundConverter();

        /// <summary>
        /// 转换值为转换器中解释的绑定
        /// </summary>
        /// <param name="value">源属性值</param>
        /// <param name="targetType">转换后的值的绑定或属性的类型</param>
        /// <param name="parameter">转换器参数，可以是可以是任何内容参数</param>
        /// <param name="culture">转换器使用的文化有关信息。</param>
        /// <returns>转换的属性值</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Parsing the ToString text accepts both boxed bools and strings such as "True" or
            // "false", in any letter case.
            if (value != null && bool.TryParse(value.ToString(), out bool boolValue))
            {
                if (!boolValue)
                {
                    return Brushes.Transparent;
                }
                return Brushes.DarkGray;
            }
            return Brushes.Transparent;
        }

        /// <summary>
        /// 转换方法
        /// </summary>
        /// <param name="value">目标属性值</param>
        /// <param name="targetType">转换后的值的绑定或属性的类型</param>
        /// <param name="parameter">转换器参数，可以是可以是任何内容参数</param>
        /// <param name="culture">转换器使用的文化有关信息。</param>
        /// <returns>转换后的值</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                if (value is Brush brush)
                {
                    // Brush does not overload ==, so this compares references and is true only for
                    // the object Brushes.AliceBlue returns; any other brush, even one of the same
                    // color, gives false.
                    return brush == Brushes.AliceBlue;
                }
            }
            // A null value or a value that is not a Brush throws.
            throw new ArgumentException("Invalid argument type. Expected argument: Brush.", "value");
        }
    }
}
