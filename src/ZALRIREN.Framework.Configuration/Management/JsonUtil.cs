/*
 * Newtonsoft.Json extension methods that the config and user data providers use to write JSON
 * files and read them back.
 */
using Newtonsoft.Json;
using System.IO;

namespace ZALRIREN.Framework.Configuration.Management
{
    internal static class JsonUtil
    {

        public static string SerializeByNsj<T>(this T t)
        {
            var seria = new JsonSerializer();
            using (var stringWriter = new StringWriter())
            {
                // Output is indented four spaces per level and read from the StringWriter before
                // either writer closes.
                using (JsonWriter jsonWriter = new JsonTextWriter(stringWriter) { Formatting = Formatting.Indented, Indentation = 4, IndentChar = ' ' })
                {
                    seria.Serialize(jsonWriter, t);
                    return stringWriter.ToString();
                }
            }

        }

        public static T DeserializeByNsj<T>(this string jsonStr)
        {
            return JsonConvert.DeserializeObject<T>(jsonStr);
        }
    }
}
