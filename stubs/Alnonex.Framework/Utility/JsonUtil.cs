// Stand-in for the Alnonex platform's JSON helper (Alnonex.Framework.Utility), on Newtonsoft.Json.
using Newtonsoft.Json;

namespace Alnonex.Framework.Utility
{
    public static class JsonUtil
    {
        /// <summary>
        /// Reads an object of type T from JSON text with Newtonsoft.Json.
        /// </summary>
        public static T DeserializeByNsj<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
