/*
 * Record of a file attached to an order: its creator, creation time, file id, optional
 * classification and order id, size and original name.
 */
using System;

namespace ZALRIREN.Framework.Models
{
    public class CreateOrderAttachRsp
    {
        public string CreateUser { get; set; }
        public DateTime CreateUtime { get; set; }
        public int FileId { get; set; }
        public int? FileClassifyNo { get; set; }
        public long FileSize { get; set; }
        public long? OrderId { get; set; }
        public string FileOriginName { get; set; }

    }
}
