using System.Collections.Generic;
using System.IO;
using Alnonex.Framework.Communication;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// Attachment files kept by the server.
    /// </summary>
    public class CommonService : DataServiceBase
    {
        public CommonService(HttpServiceClient client) : base(client)
        {
        }

        public ServerResponseSingleData<List<UploadAttachmentRspItem>> UploadAttachment(UploadAttachmentReq request)
        {
            return Send<ServerResponseSingleData<List<UploadAttachmentRspItem>>>(ServiceFunctions.UploadFile, request);
        }

        /// <summary>
        /// Writes the file to saveFilePath; several ids ("3,7,12") give one zip. The file is
        /// written only when error_code is "0".
        /// </summary>
        public ServerResponse DownloadAttachment(DownloadAttachmentReq request, string saveFilePath)
        {
            var rsp = Send<ServerResponseSingleData<byte[]>>(ServiceFunctions.DownloadFile, request);
            if (rsp.error_code == "0")
            {
                // Overwrites any existing file, and a null result with code "0" throws.
                File.WriteAllBytes(saveFilePath, rsp.result);
            }
            // The answer is returned even on failure, so callers must check error_code themselves.
            return rsp;
        }
    }
}
