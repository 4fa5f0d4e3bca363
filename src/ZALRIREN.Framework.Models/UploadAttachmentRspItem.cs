/*
 * Describes one stored attachment: its numeric id, stored and original names, path, size, type,
 * status, creator, download count, and creation and modification times.
 */
using System;

namespace ZALRIREN.Framework.Models
{
    public class UploadAttachmentRspItem
    {
        public int fileId { get; set; }

        public string fileStoreName { get; set; }

        public string fileOriginName { get; set; }

        public string filePath { get; set; }

        public long fileSize { get; set; }

        public int fileType { get; set; }

        public string createUser { get; set; }

        public int fileStatus { get; set; }

        public DateTime createUtime { get; set; }

        public int downloadTimes { get; set; }

        public DateTime modifyUtime { get; set; }

    }
}
