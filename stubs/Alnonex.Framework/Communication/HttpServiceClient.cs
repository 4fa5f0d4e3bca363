// Stand-in for the Alnonex platform's HTTP request client (Alnonex.Framework.Communication).
// No network: each request goes to the server handler that the host or a test plugs in, in
// the same process.
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Alnonex.Framework.Communication
{
    /// <summary>
    /// Sends a JSON request to a service function and gives back the server's JSON answer.
    /// </summary>
    public class HttpServiceClient
    {
        private readonly Func<string, string, string, string> _server;

        /// <param name="server">Takes the service name, the function id and the JSON body, and
        /// returns the JSON answer.</param>
        public HttpServiceClient(Func<string, string, string, string> server)
        {
            _server = server;
        }

        public string Post(string service, string functionId, string body)
        {
            return _server(service, functionId, body);
        }

        /// <summary>
        /// Runs the call off the calling thread; a failed call gives ErrorCode "-1" and the
        /// failure's message instead of throwing.
        /// </summary>
        public Task<HttpServiceRsp<T>> PostAsync<T>(string service, string functionId, string body)
        {
            return Task.Run(() =>
            {
                try
                {
                    var data = JsonConvert.DeserializeObject<T>(Post(service, functionId, body));
                    return new HttpServiceRsp<T> { ErrorCode = "0", Data = data };
                }
                catch (Exception ex)
                {
                    return new HttpServiceRsp<T> { ErrorCode = "-1", ErrorInfo = ex.Message };
                }
            });
        }
    }
}
