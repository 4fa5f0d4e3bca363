/*
 * Wraps DataContractJsonSerializer to turn objects into JSON text and back through an in-memory
 * stream. The public overloads fix the encoding to UTF-8 and forward to private overloads that
 * take an encoding. Text is produced by decoding the bytes the serializer writes, and parsed by
 * encoding the string back into bytes, so both directions must use the same encoding.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace ZALRIREN.Framework.Configuration.Management
{
    /// <summary>  
    /// Json序列化与反序列化辅助类  
    /// </summary>  
    internal class JsonHelper
    {

        /// <summary>  
        /// 将对象序列化为JSON格式  
        /// </summary>  
        /// <param name="jsonObject">对象</param>  
        /// <returns>json字符串</returns>  
        public static string Serialize<T>(T jsonObject)
        {
            return Serialize<T>(jsonObject, Encoding.UTF8);
        }
        /// <summary>  
        /// 解析JSON字符串生成对象实体  
        /// </summary>  
        /// <typeparam name="T">对象类型</typeparam>  
        /// <param name="json">json字符串</param>  
        /// <returns>对象实体</returns> 
        public static T Deserialize<T>(string json)
        {
            return Deserialize<T>(json, Encoding.UTF8);
        }
        /// <summary>  
        /// 按指定编码将对象序列化为JSON格式  
        /// </summary>  
        /// <typeparam name="T">对象类型</typeparam>  
        /// <param name="jsonObject">对象</param>  
        /// <param name="encoding">编码</param>  
        /// <returns>json字符串</returns> 
        private static string Serialize<T>(object jsonObject, Encoding encoding)
        {
            string result;
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, jsonObject);
                // WriteObject emits UTF-8 bytes by default, so decoding them with any other
                // encoding would garble non-ASCII text.
                result = encoding.GetString(ms.ToArray());
            }
            return result;
        }
        /// <summary>  
        /// 解析JSON字符串生成对象实体  
        /// </summary>  
        /// <typeparam name="T">对象类型</typeparam>  
        /// <param name="json">json字符串</param>  
        /// <param name="encoding">编码</param>  
        /// <returns>对象实体</returns> 
        private static T Deserialize<T>(string json, Encoding encoding)
        {
            T obj;
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            // The string is turned back into bytes because ReadObject only parses from a stream.
            using (MemoryStream ms = new MemoryStream(encoding.GetBytes(json)))
            {
                obj = (T)serializer.ReadObject(ms);
            }
            return obj;
        }
    }
}
