/*
 * Describes one attachment returned in a response, as a model on ErrorModelBase that also takes
 * part in a cache through IBaseCacheModel. Each setter stores a new value only when it differs,
 * then calls OnPropertyChanged with the property's name. The cache identity comes from FileId
 * through Key. ThrowData returns false for any input without touching the item.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 响应结果（附件）
    /// </summary>
    public class AttachmentRspItem : ErrorModelBase, IBaseCacheModel
    {
        /// <summary>
        /// _fileOriginName is a plain field while the other values sit in private auto-properties;
        /// both kinds are read and written only through the public wrappers.
        /// </summary>
        private string _fileOriginName;
        #region ----变量属性----
        private string _createUserName
        {
            get; set;
        }

        public string CreateUserName
        {
            get
            {
                return _createUserName;
            }
            set
            {
                if (_createUserName != value)
                {
                    _createUserName = value;
                    OnPropertyChanged("CreateUserName");
                }
            }
        }
        private int? _createUser
        {
            get; set;
        }

        /// <summary>
        /// CreateUser is nullable, so null and a number compare unequal and switching between them
        /// notifies; null to null does not.
        /// </summary>
        public int? CreateUser
        {
            get
            {
                return _createUser;
            }
            set
            {
                if (_createUser != value)
                {
                    _createUser = value;
                    OnPropertyChanged("CreateUser");
                }
            }
        }
        /// <summary>
        /// CreateUtime is kept as the text it arrives in; nothing here splits it into date and
        /// time.
        /// </summary>
        private string _createUtime
        {
            get; set;
        }

        public string CreateUtime
        {
            get
            {
                return _createUtime;
            }
            set
            {
                if (_createUtime != value)
                {
                    _createUtime = value;
                    OnPropertyChanged("CreateUtime");
                }
            }
        }
        private int _fileClassifyNo
        {
            get; set;
        }

        public int FileClassifyNo
        {
            get
            {
                return _fileClassifyNo;
            }
            set
            {
                if (_fileClassifyNo != value)
                {
                    _fileClassifyNo = value;
                    OnPropertyChanged("FileClassifyNo");
                }
            }
        }
        /// <summary>
        /// _fileId backs both FileId and the cache Key, which is its decimal text, so FileId 42
        /// gives Key "42".
        /// </summary>
        private int _fileId
        {
            get; set;
        }

        /// <summary>
        /// Because Key is computed from _fileId, changing FileId also changes the item's cache key,
        /// yet the only notification raised is for FileId.
        /// </summary>
        public int FileId
        {
            get
            {
                return _fileId;
            }
            set
            {
                if (_fileId != value)
                {
                    _fileId = value;
                    OnPropertyChanged("FileId");
                }
            }
        }
        private int _fileSize
        {
            get; set;
        }

        public int FileSize
        {
            get
            {
                return _fileSize;
            }
            set
            {
                if (_fileSize != value)
                {
                    _fileSize = value;
                    OnPropertyChanged("FileSize");
                }
            }
        }
        private string _fileStoreName
        {
            get; set;
        }

        public string FileStoreName
        {
            get
            {
                return _fileStoreName;
            }
            set
            {
                if (_fileStoreName != value)
                {
                    _fileStoreName = value;
                    OnPropertyChanged("FileStoreName");
                }
            }
        }

        public string FileOriginName
        {
            get
            {
                return _fileOriginName;
            }
            set
            {
                if (_fileOriginName != value)
                {
                    _fileOriginName = value;
                    OnPropertyChanged("FileOriginName");
                }
            }
        }
        private string _orderId
        {
            get; set;
        }

        public string OrderId
        {
            get
            {
                return _orderId;
            }
            set
            {
                if (_orderId != value)
                {
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        #endregion

        #region ---IBaseCacheModel成员---
        /// <summary>
        /// 返回的唯一Key为文件编号
        /// </summary>
        public string Key => _fileId.ToString();
        /// <summary>
        /// 接收动作
        /// </summary>
        public bool ThrowData(IBaseCacheModel newData, string topicName)
        {
            // Ignores newData and topicName and returns false, so this method never changes any
            // property of the item.
            return false;
        }
        #endregion
    }
}
