using System.Collections.Generic; 

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 删除订单附件
    /// </summary>
    public class RemoveOrderAttachReq
    {

        /// <summary>
        /// A null order id is passed through as is; the setter does no checks.
        /// </summary>
        private long? _orderId;
        /// <summary>
        /// 订单标识
        /// </summary>
        /// <value>The order identifier.</value>
        public long? OrderId
        {
            get { return _orderId; }
            set
            {
                _orderId = value;
            }
        }


        /// <summary>
        /// The _file identifier list
        /// </summary>
        private List<FileIdListItem> _fileIdList;
        /// <summary>
        /// Gets or sets the file identifier list.
        /// </summary>
        public List<FileIdListItem> FileIdList
        {
            // The list is never created here, so it stays null until a caller assigns it.
            get { return _fileIdList; }
            set { _fileIdList = value; }
        }        
    }


    /// <summary>
    /// 附件用type
    /// </summary>
    public class FileIdListItem
    {
        /// <summary>
        /// One entry per file to remove. A null FileId is kept as is.
        /// </summary>
        private long? _fileId;
        /// <summary>
        /// Gets or sets the file identifier.
        /// </summary>
        public long? FileId
        {
            get
            {
                return _fileId;
            }
            set
            {
                _fileId = value; 
            }
        }
    }

}
