/*
 * Request that carries one attachment id as a string.
 */
namespace ZALRIREN.Framework.Models
{
    public class DownloadAttachmentReq
    {
        /// <summary>
        /// 附件标识
        /// </summary>
        public string file_id { get; set; }

        public override string ToString()
        {
            // Returns file_id unchanged, so the result is null when file_id is unset.
            return file_id;
        }
    }
}
