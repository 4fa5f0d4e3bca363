namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 基于web的上传控件
    /// </summary>
    public class ZalrirenMultiFileUploaderWeb:ZalrirenMultiFileUploader
    {
        /// <summary>
        /// All behaviour comes from ZalrirenMultiFileUploader; this type adds nothing of its own.
        /// </summary>
        public ZalrirenMultiFileUploaderWeb()
        {
        }
    }
}
