/*
 * Defines the event-argument types raised around dragging, validating and uploading multiple
 * files, all sharing a settable Handled flag from MultiFileEventArgs. The types that carry files
 * store what DragFileInfo.Clone returns rather than the instances passed in, so callers' lists and
 * objects are not held. IsOverride on the override and collection-full arguments and Result on the
 * upload-check argument start false, and nothing here sets them. The collection-full argument
 * carries only a count, and the uploaded argument only a result fixed at construction.
 */
using System;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 基类
    /// </summary>
    public class MultiFileEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to false; no constructor here sets it, so it changes only through the Handled
        /// setter.
        /// </summary>
        private bool handled;

        /// <summary>
        /// 是否被处理
        /// </summary>
        public bool Handled
        {
            get
            {
                return handled;
            }
            set
            {
                handled = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiFileEventArgs()
            : base()
        {
        }
    }

    /// <summary>
    /// 取消
    /// </summary>
    public class MultiFileCancelEventArgs : MultiFileEventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiFileCancelEventArgs()
            : base()
        {
        }
    }

    /// <summary>
    /// 非法的文件
    /// </summary>
    public class MultiFileInvalidEventArgs: MultiFileEventArgs
    {
        private MultiFileInvalidReasonEnum invalidCode;
        private string invalidReason;
        private MultiFileDragger.DragFileInfo invalidFile;

        public MultiFileInvalidEventArgs(MultiFileDragger.DragFileInfo fileInfo,MultiFileInvalidReasonEnum invalidCode, string reason)
            : base()
        {
            this.InvalidReason = reason;
            this.InvalidCode = invalidCode;
            // fileInfo must not be null, since Clone is called on it; the as cast leaves
            // InvalidFile null if Clone returns anything other than a DragFileInfo.
            this.InvalidFile = fileInfo.Clone() as MultiFileDragger.DragFileInfo;
        }

        /// <summary>
        /// 非法原因
        /// </summary>
        public MultiFileInvalidReasonEnum InvalidCode
        {
            get { return invalidCode; }
            set { invalidCode = value; }
        }

        /// <summary>
        /// 原因描述
        /// </summary>
        public string InvalidReason
        {
            get { return invalidReason; }
            set { invalidReason = value; }
        }

        /// <summary>
        /// 非法的文件
        /// </summary>
        public MultiFileDragger.DragFileInfo InvalidFile
        {
            get { return invalidFile; }
            set { invalidFile = value; }
        }
    }

    /// <summary>
    /// 批量上传时，包含非法文件
    /// </summary>
    public class MultiBatchFileInvalidEventArgs : MultiFileEventArgs
    {
        private List<MultiFileDragger.DragFileInfo> invalidFileList;
        private int total;

        /// <summary>
        /// total is not derived from invalidList: when it is omitted it stays 0 whatever the list's
        /// size, so three invalid files passed with no total give Total 0.
        /// </summary>
        public MultiBatchFileInvalidEventArgs(List<MultiFileDragger.DragFileInfo> invalidList, int total = 0)
            : base()
        {
            InvalidFileList = new List<MultiFileDragger.DragFileInfo>();
            // invalidList must not be null; an empty list leaves InvalidFileList empty but
            // non-null, and each entry is stored as its Clone result.
            invalidList.ForEach((fileInfo) => { this.InvalidFileList.Add(fileInfo.Clone() as MultiFileDragger.DragFileInfo); });
            Total = total;
        }
        /// <summary>
        /// 非法的文件列表
        /// </summary>
        public List<MultiFileDragger.DragFileInfo> InvalidFileList
        {
            get { return invalidFileList; }
            set { invalidFileList = value; }
        }

        /// <summary>
        /// 总数
        /// </summary>
        public int Total
        {
            get { return total; }
            set { total = value; }
        }
    }

    /// <summary>
    /// 当文件重复时，选择覆盖或不覆盖
    /// </summary>
    public class MultiFileOverrideEventArgs : MultiFileEventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiFileOverrideEventArgs(MultiFileDragger.DragFileInfo oldFileInfo, MultiFileDragger.DragFileInfo newFileInfo)
            : base()
        {
            // Both arguments are cloned before being stored, so neither may be null.
            OldFile = oldFileInfo.Clone() as MultiFileDragger.DragFileInfo;
            NewFile = newFileInfo.Clone() as MultiFileDragger.DragFileInfo;
        }

        /// <summary>
        /// These backing fields are public, so reading or assigning oldFile and newFile has the
        /// same effect as using OldFile and NewFile.
        /// </summary>
        public MultiFileDragger.DragFileInfo oldFile;
        public MultiFileDragger.DragFileInfo newFile;
        /// <summary>
        /// Starts false; the constructor does not set it, so only the IsOverride setter can make it
        /// true.
        /// </summary>
        private bool isOverride;

        /// <summary>
        /// 旧文件信息
        /// </summary>
        public MultiFileDragger.DragFileInfo OldFile
        {
            get { return oldFile; }
            set { oldFile = value; }
        }

        /// <summary>
        /// 新文件信息
        /// </summary>
        public MultiFileDragger.DragFileInfo NewFile
        {
            get { return newFile; }
            set { newFile = value; }
        }

        /// <summary>
        /// 是否覆盖更新
        /// </summary>
        public bool IsOverride
        {
            get
            {
                return isOverride;
            }
            set
            {
                isOverride = value;
            }
        }
    }

    /// <summary>
    /// 显示时，已经达到最大文件数量
    /// </summary>
    public class MultiFileCollectionFullEventArgs : MultiFileEventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fileCount">允许的最大个数</param>
        public MultiFileCollectionFullEventArgs(int fileCount)
            : base()
        {
            // Only the count is recorded here; isOverride keeps its default of false until
            // IsOverride is assigned.
            AllowMaxFileCount = fileCount;
        }


        private int allowMaxFileCount;
        private bool isOverride;

        /// <summary>
        /// 允许的最大个数
        /// </summary>
        public int AllowMaxFileCount
        {
            get
            {
                return allowMaxFileCount;
            }
            set
            {
                allowMaxFileCount = value;
            }
        }

        /// <summary>
        /// 是否覆盖
        /// </summary>
        public bool IsOverride
        {
            get
            {
                return isOverride;
            }
            set
            {
                isOverride = value;
            }
        }


    }

    /// <summary>
    /// 上传时检查
    /// </summary>
    public class MultiFileUploadEventArgs : MultiFileEventArgs
    {
        /// <summary>
        /// A null list is allowed and gives an empty UploadFileList; otherwise each file is cloned
        /// into a new list.
        /// </summary>
        public MultiFileUploadEventArgs(List<MultiFileDragger.DragFileInfo> uploadFileLispt = null)
            : base()
        {
            UploadFileList = new List<MultiFileDragger.DragFileInfo>();
            if (uploadFileLispt != null)
            {
                uploadFileLispt.ForEach((file) => { UploadFileList.Add(file.Clone() as MultiFileDragger.DragFileInfo); });
            }

        }

        private List<MultiFileDragger.DragFileInfo> uploadFileList;

        /// <summary>
        /// Starts false, since the constructor does not set it.
        /// </summary>
        private bool result;

        /// <summary>
        /// 待上传的文件集合
        /// </summary>
        public List<MultiFileDragger.DragFileInfo> UploadFileList
        {
            get
            {
                return uploadFileList;
            }
            set
            {
                uploadFileList = value;
            }
        }

        /// <summary>
        /// 如果文件没有变动且不为空，或者上传结果成功，则返回true
        /// </summary>
        public bool Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }


    }

    /// <summary>
    /// 上传结束
    /// </summary>
    public class MultiFileUploadedEventArgs : MultiFileEventArgs
    {

        private bool result;

        /// <summary>
        /// 上传结果
        /// </summary>
        public bool Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }


        /// <summary>
        /// Unlike MultiFileUploadEventArgs, Result here is fixed at construction from uploadResult.
        /// </summary>
        public MultiFileUploadedEventArgs(bool uploadResult)
            : base()
        {
            this.Result = uploadResult;
        }
    }
}
