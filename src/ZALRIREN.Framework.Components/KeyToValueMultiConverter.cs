/*
 * Looks up display text for a key in a bound dictionary. The first binding supplies the key and
 * the second the dictionary, whose type selects how the key is matched. Object-keyed dictionaries
 * compare keys by their string form, int-keyed ones parse the key, and string-keyed ones can also
 * translate a comma-separated key list. Anything unmatched or of another type gives null.
 */
using ZALRIREN.Framework.ThemeManagement;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace ZALRIREN.Framework.Components
{
    public class KeyToValueMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// This is a public field rather than a get-only property, so any code can replace the
        /// shared instance.
        /// </summary>
        public static KeyToValueMultiConverter Cvt = new KeyToValueMultiConverter();

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string text = null;
            if (values != null && values.Length == 2)
            {
                object keyObj = values[0];
                object sourceObj = values[1];

                // UnsetValue arrives while a binding is not yet resolved, so it is treated like a
                // missing key.
                if (keyObj != null && keyObj != DependencyProperty.UnsetValue)
                {
                    string keyObjString = System.Convert.ToString(keyObj);
                    if (sourceObj != null)
                    {
                        if (sourceObj is Dictionary<object, string> keyObjStringDictionary)
                        {
                            // Scans every entry and takes the first whose key prints the same, so
                            // an int key 3 matches "3"; with no match, the default pair yields
                            // null.
                            text = keyObjStringDictionary.FirstOrDefault(p => System.Convert.ToString(p.Key) == keyObjString).Value;
                        }
                        else if (sourceObj is Dictionary<int, string> keyIntStringDictionary)
                        {
                            // A key that is not an integer, such as "A1", gives null without a
                            // lookup.
                            if (int.TryParse(keyObjString, out int key))
                            {
                                if (keyIntStringDictionary.TryGetValue(key, out string keyValue))
                                {
                                    text = keyValue;
                                }
                            }
                        }
                        else if (sourceObj is Dictionary<string, string> keyStringDictionary)
                        {
                            // Any parameter that parses as true, in any letter case, turns on list
                            // mode.
                            if (parameter != null && bool.TryParse(parameter.ToString(), out bool isGetValueAll) && isGetValueAll)
                            {
                                // 用来做多个下拉框取值转字符串
                                string[] keys = keyObjString.Split(',');
                                List<string> values2 = new List<string>();
                                // Key "a,b,x" with a→A and b→B gives "A,B"; unknown parts are
                                // skipped and nothing is trimmed, so "a, b" looks up " b".
                                foreach (var key in keys)
                                {
                                    if (keyStringDictionary.TryGetValue(key, out string keyValue))
                                    {
                                        values2.Add(keyValue);
                                    }
                                }

                                // When no part matched, text stays null rather than an empty
                                // string.
                                if (values2.Any())
                                {
                                    text = string.Join(",", values2);
                                }
                            }
                            else
                            {
                                if (keyStringDictionary.TryGetValue(keyObjString, out string keyValue))
                                {
                                    text = keyValue;
                                }
                            }
                        }
                    }
                }
            }
            return text;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
