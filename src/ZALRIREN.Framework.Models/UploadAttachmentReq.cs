/*
 * Request for uploading attachments: a file type code, the operator's name and a list of files,
 * each given as an original file name plus raw content.
 */
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    public class UploadAttachmentReq
    {

        /// <summary>
        /// 附件类型：1财务单据；2业务单据；3交易前台附件窗口；4系统内附件窗口
        /// </summary>
        public int file_type { get; set; }

        /// <summary>
        /// 操作员用户名
        /// </summary>
        public string name { get; set; }

        public List<UploadAttachmentItem> attachment { get; set; }

    }

    public class UploadAttachmentItem
    {
        /// <summary>
        /// 原始文件名
        /// </summary>
        public string file_name { get; set; }

        /// <summary>
        /// Holds the whole file content in memory as a byte array.
        /// </summary>
        public byte[] file_bytes { get; set; }
    }
}
