/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, with the type argument T
 * choosing the data contract. The public methods fix the text encoding to UTF-8 and forward to
 * private overloads that run the serializer against an in-memory stream.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace ZALRIREN.Framework.BaseControls.Media
{
    /// <summary>
    /// json帮助类
    /// </summary>
    static class JsonHelper
    {
        /// <summary>
        /// 将对象序列化为json
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonObject"></param>
        /// <returns></returns>
        public static string Serialize<T>( T jsonObject )
        {
            // Binds to the private overload taking an object and an Encoding, with T given
            // explicitly so T, not the value's runtime type, picks the contract.
            return Serialize<T>( jsonObject, Encoding.UTF8 );
        }

        /// <summary>
        /// 将json反序列化为一个对象实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T Deserialize<T>( string json )
        {
            return Deserialize<T>( json, Encoding.UTF8 );
        }

        /// <summary>
        /// 将对象序列化为json
        /// </summary>
        /// <param name="jsonObject"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        private static string Serialize<T>( object jsonObject, Encoding encoding )
        {
            string result;
            var serializer = new DataContractJsonSerializer( typeof( T ) );
            using( var ms = new MemoryStream() )
            {
                serializer.WriteObject( ms, jsonObject );
                // The bytes the serializer wrote are decoded with the given encoding to form the
                // returned string.
                result = encoding.GetString( ms.ToArray() );
            }
            return result;
        }

        /// <summary>
        /// 将json反序列化为一个对象实例
        /// </summary>
        /// <param name="json"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        private static T Deserialize<T>( string json, Encoding encoding )
        {
            T result;
            var serializer = new DataContractJsonSerializer( typeof( T ) );
            // The text is turned into bytes with the given encoding because ReadObject reads from
            // a stream; JSON that does not fit the contract makes ReadObject throw.
            using( var ms = new MemoryStream( encoding.GetBytes( json ) ) )
            {
                result = (T)serializer.ReadObject( ms );
            }
            return result;
        }
    }
}
