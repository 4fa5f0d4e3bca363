/*
 * Narrows code-to-text dictionaries by key, either by keeping a whitelist or by dropping a
 * blacklist. Two typed overloads do the work for int and string keys. An object overload lets
 * callers holding an untyped dictionary reach them by checking the runtime types of the dictionary
 * and the lists. Filtered results are new dictionaries; when no filtering applies, the input
 * instance is returned.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZALRIREN.Framework.Models
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// 字典数据过滤
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static Dictionary<int, string> FilterDict(this Dictionary<int, string> dict, List<int> filter = null, List<int> expFilter = null)
        {
            //有过滤的key，则按key过滤
            if (filter != null && filter.Any())
            {
                // A non-empty filter wins and expFilter is then ignored. With {1:a, 2:b, 3:c} and
                // filter [1, 2] the result is {1:a, 2:b}; filter keys the dictionary lacks are
                // simply absent. A null dict throws from Where here.
                var retDict =
                    dict.Where(x => filter.Contains(x.Key)).ToDictionary(
                        x => x.Key,
                        x => x.Value);
                return retDict;
            }

            if (expFilter != null && expFilter.Any())
            {
                var retDict = dict.Where(x => !expFilter.Contains(x.Key)).ToDictionary(
                        x => x.Key,
                        x => x.Value);
                return retDict;
            }
            // When both lists are null or empty, the same instance comes back, not a copy, so
            // later edits to the result reach the source.
            return dict;
        }

        /// <summary>
        /// 字典数据过滤
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static Dictionary<string, string> FilterDict(this Dictionary<string, string> dict, List<string> filter = null, List<string> expFilter = null)
        {
            //有过滤的key，则按key过滤
            if (filter != null && filter.Any())
            {
                var retDict =
                    dict.Where(x => filter.Contains(x.Key)).ToDictionary(
                        x => x.Key,
                        x => x.Value);
                return retDict;
            }

            if (expFilter != null && expFilter.Any())
            {
                var retDict = dict.Where(x => !expFilter.Contains(x.Key)).ToDictionary(
                        x => x.Key,
                        x => x.Value);
                return retDict;
            }
            // Same rules as the int overload: the whitelist first, then the blacklist, otherwise
            // the input itself.
            return dict;
        }

        /// <summary>
        /// 字典数据过滤
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static object FilterDict(this object dict, object filter = null, object exceptFilter = null)
        {
            // A filter of the matching list type is used even when empty, and exceptFilter is then
            // never consulted: filter [] with exceptFilter [3] returns the dictionary unchanged.
            // Lists of the wrong element type, or a dictionary of another type or null, fall
            // through to return dict as given.
            var tempDict = dict as Dictionary<int, string>;

            if (tempDict != null)
            {
                var tempFilter = filter as List<int>;

                if (tempFilter != null)
                {
                    return tempDict.FilterDict(tempFilter);
                }

                var tempExpFilter = exceptFilter as List<int>;

                if (tempExpFilter != null)
                {
                    return tempDict.FilterDict(null, tempExpFilter);
                }
            }

            var tempDict2 = dict as Dictionary<string, string>;

            if (tempDict2 != null)
            {
                var tempFilter = filter as List<string>;

                if (tempFilter != null)
                {
                    return tempDict2.FilterDict(tempFilter);
                }

                var tempExpFilter = exceptFilter as List<string>;

                if (tempExpFilter != null)
                {
                    return tempDict2.FilterDict(null, tempExpFilter);
                }
            }
            return dict;
        }
    }
}
