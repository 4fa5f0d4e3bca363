using System.Threading.Tasks;
using Alnonex.Framework.Communication;
using Newtonsoft.Json;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// Sends requests to the server through the platform's client, routed by the function's
    /// <see cref="EnumServiceFunctionAttribute" />, and reads the answers as ServerResponse types.
    /// </summary>
    public abstract class DataServiceBase
    {
        /// <summary>
        /// Ignore drops a property that refers back to an object already being serialized, instead
        /// of throwing. This applies to requests only.
        /// </summary>
        protected static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };

        private readonly HttpServiceClient _client;

        protected DataServiceBase(HttpServiceClient client)
        {
            _client = client;
        }

        /// <summary>
        /// A failure answer keeps the server's error_code, error_no and error_info.
        /// </summary>
        protected T Send<T>(ServiceFunctions function, object request) where T : ServerResponse
        {
            var route = function.Get();
            // Post blocks the calling thread, and the answer is parsed with default settings, not
            // Settings.
            return JsonConvert.DeserializeObject<T>(_client.Post(route.Service, route.FunctionId, JsonConvert.SerializeObject(request, Settings)));
        }

        /// <summary>
        /// Like Send, off the calling thread; a failure answer's error_code and error_info also
        /// become the reply's ErrorCode and ErrorInfo.
        /// </summary>
        protected Task<HttpServiceRsp<T>> SendAsync<T>(ServiceFunctions function, object request) where T : ServerResponse
        {
            var route = function.Get();
            return _client.PostAsync<T>(route.Service, route.FunctionId, JsonConvert.SerializeObject(request, Settings)).ContinueWith(task =>
            {
                // Result rethrows a failed post wrapped in an AggregateException.
                var rsp = task.Result;
                // With no Data, or with code "0", ErrorCode and ErrorInfo stay as the client set
                // them.
                if (rsp.Data != null && rsp.Data.error_code != "0")
                {
                    rsp.ErrorCode = rsp.Data.error_code;
                    rsp.ErrorInfo = rsp.Data.error_info;
                }
                return rsp;
            });
        }
    }
}
