/*
 * Turns a list of Issuer objects into one comma-separated string of their InstName values for
 * display in a binding; conversion is one-way and ConvertBack throws.
 */
using ZALRIREN.Framework.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace ZALRIREN.Framework.Components
{
    public class ArrayToStringBySplit : IValueConverter
    {
        /// <summary>
        /// A single shared instance that bindings can reference.
        /// </summary>
        public static ArrayToStringBySplit Cvt = new ArrayToStringBySplit();
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = null;
            if (value != null)
            {
                // Any other type yields null, the same as an empty list; two issuers named A and B
                // give "A,B".
                var list = value as List<Issuer>;
                if (list != null && list.Any())
                {
                    result = string.Join(",", list.Select(p => p.InstName));
                }

            }

            return result;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
