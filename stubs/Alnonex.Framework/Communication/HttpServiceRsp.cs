// Stand-in for the Alnonex platform's HTTP reply wrapper (Alnonex.Framework.Communication).
namespace Alnonex.Framework.Communication
{
    /// <summary>
    /// Outcome of one call through <see cref="HttpServiceClient" />: ErrorCode "0" means the server
    /// answered and Data holds its reply; otherwise ErrorInfo says why the call failed.
    /// </summary>
    public class HttpServiceRsp<T>
    {
        public string ErrorCode { get; set; }

        public string ErrorInfo { get; set; }

        public T Data { get; set; }
    }
}
