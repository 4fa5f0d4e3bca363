/*
 * Uploads two files through the data center's CommonService to an in-memory TradingServer. It then
 * downloads one of them by the id the upload answered and compares the bytes written to disk. It
 * also checks that an unknown id fails without creating a file. xUnit builds a new instance for
 * each test, so every test gets its own server and its own temporary folder, and Dispose deletes
 * that folder with everything in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alnonex.Framework.Communication;
using TradingBackend;
using Xunit;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Components
{
    /// <summary>
    /// The attachment requests of the multi-file uploader and the attachment list, through the
    /// data center and the back-end stand-in.
    /// </summary>
    public class AttachmentTests : IDisposable
    {
        private readonly CommonService _service = new DataCenterContext(new HttpServiceClient(new TradingServer().Handle), "attachment-tests").CommonService;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "attachment-tests-" + Guid.NewGuid().ToString("N"));

        public AttachmentTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void UploadedFile_DownloadsAsSent_UnknownIdWritesNothing()
        {
            // The request ZalrirenMultiFileUploader builds from the files that passed its checks.
            var uploaded = _service.UploadAttachment(new UploadAttachmentReq
            {
                file_type = AttachmentType.DealBill,
                name = "file_list",
                attachment = new List<UploadAttachmentItem>
                {
                    new UploadAttachmentItem { file_name = "成交单.pdf", file_bytes = new byte[] { 1, 2, 3 } },
                    new UploadAttachmentItem { file_name = "划款单.png", file_bytes = new byte[] { 4 } }
                }
            });
            var file = uploaded.result.First();
            var saved = Path.Combine(_folder, "成交单.pdf");
            var missing = Path.Combine(_folder, "missing.pdf");

            // Sizes come back as byte counts in the order the files were sent: three bytes for the
            // first, one for the second.
            Assert.Equal(new[] { ("成交单.pdf", 3L), ("划款单.png", 1L) }, uploaded.result.Select(f => (f.fileOriginName, f.fileSize)));
            Assert.Equal(AttachmentType.DealBill, file.fileType);
            Assert.Equal("0", _service.DownloadAttachment(new DownloadAttachmentReq { file_id = file.fileId.ToString() }, saved).error_code);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(saved));
            // No upload here produced this id, so the download must answer a failing error_code
            // and leave the target path untouched.
            Assert.NotEqual("0", _service.DownloadAttachment(new DownloadAttachmentReq { file_id = "999999" }, missing).error_code);
            Assert.False(File.Exists(missing));
        }
    }
}
