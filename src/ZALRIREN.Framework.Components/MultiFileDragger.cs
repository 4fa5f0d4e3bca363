/*
 * A WPF user control that gathers files picked in a file dialog or dropped onto it, checks each
 * for existence, allowed extension, size, a name already in the list and the count limit, and
 * keeps them in FileCollection with the newest at the top. The add command and the Drop handler
 * both feed AddBatchFileToCollection. That method either screens the whole selection at once or,
 * when OpenSingleUploadMode is set, sends each path through AddFileToCollection. The protected
 * virtual On... hooks let a subclass react to each case and steer it through Handled or IsOverride
 * on the args. The upload and cancel commands hand the current list to subscribers of the Upload
 * and Cancel events.
 */
using Alnonex.Framework.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 多文件拖拽组件
    /// </summary>
    public class MultiFileDragger : UserControl
    {

        /// <summary>
        /// 是否显示水印
        /// </summary>
        public static readonly DependencyProperty ShowWatermarkProperty =
             DependencyProperty.Register("ShowWatermark", typeof(bool), typeof(MultiFileDragger), new PropertyMetadata(true));
        /// <summary>
        /// 文件类型
        /// </summary>
        public static readonly DependencyProperty FilterProperty =
             DependencyProperty.Register("Filter", typeof(string), typeof(MultiFileDragger), new PropertyMetadata(null));
        /// <summary>
        /// 文件集合
        /// </summary>
        public static readonly DependencyProperty FileCollectionProperty =
            DependencyProperty.Register("FileCollection", typeof(ObservableCollection<DragFileInfo>), typeof(MultiFileDragger), new PropertyMetadata(new ObservableCollection<DragFileInfo>()));
        /// <summary>
        /// 最大文件数
        /// </summary>
        public static readonly DependencyProperty MaxFileCountProperty =
            DependencyProperty.Register("MaxFileCount", typeof(long), typeof(MultiFileDragger), new PropertyMetadata(10L));
        /// <summary>
        /// 最大文件大小
        /// </summary>
        public static readonly DependencyProperty MaxFileSizeProperty =
         DependencyProperty.Register("MaxFileSize", typeof(long), typeof(MultiFileDragger), new PropertyMetadata(20971520L));
        /// <summary>
        /// 文件名称最大显示长度,超过则...
        /// </summary>
        public static readonly DependencyProperty MaxFileNameDisplaySizeProperty =
            DependencyProperty.Register("MaxFileNameDisplaySize", typeof(int), typeof(MultiFileDragger), new PropertyMetadata(40));
        /// <summary>
        /// 逐个文件检查重复 检查文件合法性模式
        /// </summary>
        public static readonly DependencyProperty OpenSingleUploadModeProperty =
           DependencyProperty.Register("OpenSingleUploadMode", typeof(bool), typeof(MultiFileDragger), new PropertyMetadata(false));
        /// <summary>
        /// 文件类型  用于回调事件某个类型的文件被覆盖
        /// </summary>
        public static readonly DependencyProperty FileTypeProperty =
               DependencyProperty.Register("FileType", typeof(int?), typeof(MultiFileDragger), new PropertyMetadata(null));
        /// <summary>
        /// 删除文件命令
        /// </summary>
        private RelayCommand<string> deleteFileCommand;

        /// <summary>
        /// 添加文件命令
        /// </summary>
        private RelayCommand<string> addFileCommand;
        /// <summary>
        /// 清空命令
        /// </summary>
        private RelayCommand clearCommand;
        /// <summary>
        /// 取消命令
        /// </summary>
        private RelayCommand cancelCommand;
        /// <summary>
        /// 上传命令
        /// </summary>
        private RelayCommand uploadCommand;

        /// <summary>
        /// Overwritten on every read of UploaderFileFilter, so it always matches the current
        /// Filter.
        /// </summary>
        private UploaderFilter uploaderFileFilter;
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static MultiFileDragger()
        {
            // Makes WPF look up the default style by this type, so the template defined for
            // MultiFileDragger in the theme resources is applied.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiFileDragger), new FrameworkPropertyMetadata(typeof(MultiFileDragger)));
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiFileDragger()
        {
            // A fresh collection per instance; without it every control would share the single
            // default collection held in the property metadata.
            this.FileCollection = new ObservableCollection<DragFileInfo>();
            FileCollection.CollectionChanged += FileCollection_CollectionChanged;
            // Dropped files take the same batch path as files picked in the dialog.
            this.Drop += MultiFileDragger_Drop;
        }
        /// <summary>
        /// 删除文件命令
        /// </summary>
        public RelayCommand<string> DeleteFileCommand
        {
            // Created on first read and cached; the setter lets a caller swap in another command.
            // The other command properties below follow the same pattern.
            get
            {
                if (deleteFileCommand == null)
                {
                    deleteFileCommand = new RelayCommand<string>(DeleteFile);
                }
                return deleteFileCommand;
            }
            set => deleteFileCommand = value;
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="fileName"></param>
        private void DeleteFile(string fileName)
        {
            // Removes only the first entry whose FileName matches, comparing the bare name with
            // extension, not the full path.
            DeleteFileFromCollection(fileName);
        }
        /// <summary>
        /// 添加文件命令
        /// </summary>
        public RelayCommand<string> AddFileCommand
        {
            get
            {
                if (addFileCommand == null)
                {
                    // CanExecute is false once Count reaches MaxFileCount; with the default limit
                    // of 10, the tenth listed file disables it. The string parameter is not passed
                    // on.
                    addFileCommand = new RelayCommand<string>(AddFile, (s) => { return FileCollection.Count < MaxFileCount; });
                }
                return addFileCommand;
            }
            set => addFileCommand = value;
        }
        private void AddFile(string fileName)
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();
            // OpenFileDialog expects description|pattern pairs and throws ArgumentException on a
            // malformed string; the format check later parses the same string through
            // UploaderFilter.
            openFileDialog.Filter = Filter;
            openFileDialog.Multiselect = true;
            var result = openFileDialog.ShowDialog();
            // Cancelling the dialog adds nothing.
            if (System.Windows.Forms.DialogResult.OK == result)
            {
                AddBatchFileToCollection(openFileDialog.FileNames);
            }
        }
        /// <summary>
        /// 清空命令
        /// </summary>
        public RelayCommand ClearCommand
        {
            get
            {
                if (clearCommand == null)
                {
                    clearCommand = new RelayCommand(Clear);
                }
                return clearCommand;
            }
            set => clearCommand = value;
        }
        /// <summary>
        /// 清空所有文件
        /// </summary>
        private void Clear()
        {
            // Clears without any hook or event; the collection's change handler then turns the
            // watermark back on.
            ClearFiles();
        }
        /// <summary>
        /// 取消命令
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(ExcuteCancel);
                }
                return cancelCommand;
            }
            set => cancelCommand = value;
        }
        private void ExcuteCancel()
        {
            var cancelArgs = new MultiFileCancelEventArgs();
            // A subclass can stop the Cancel event by setting Handled in OnCancel.
            OnCancel(cancelArgs);
            if (cancelArgs.Handled)
            {
                return;
            }
            // Subscribers get a new args object, not the one OnCancel saw.
            Cancel?.Invoke(this, new MultiFileCancelEventArgs());
        }
        /// <summary>
        /// 上传命令
        /// </summary>
        public RelayCommand UploadCommand
        {
            get
            {
                if (uploadCommand == null)
                {
                    uploadCommand = new RelayCommand(ExcuteUpload);
                }
                return uploadCommand;
            }
            set => uploadCommand = value;
        }

        private void ExcuteUpload()
        {
            // ToList passes a separate list holding the same DragFileInfo objects, so handlers
            // that add or remove entries in FileCollection don't change the list being uploaded.
            var multiFileArgs = new MultiFileUploadEventArgs(this.FileCollection.ToList());
            OnUpload(multiFileArgs);
            if (multiFileArgs.Handled)
            {
                return;
            }
            // Handlers run synchronously, and whatever they leave in Result is then handed to
            // OnUploaded. If no one subscribes, OnUploaded still runs with the Result the args
            // started with.
            Upload?.Invoke(this, multiFileArgs);
            OnUploaded(new MultiFileUploadedEventArgs(multiFileArgs.Result));
        }
        /// <summary>
        /// 上传文件过滤器，
        /// </summary>
        public UploaderFilter UploaderFileFilter
        {

            get
            {
                // Rebuilt from Filter on every read, so a changed Filter takes effect at once.
                // Because a null Filter makes Regex.Matches throw ArgumentNullException, Filter
                // must be set before any format check.
                uploaderFileFilter = new UploaderFilter(Filter);
                return uploaderFileFilter;
            }
        }
        /// <summary>
        /// 是否显示水印
        /// </summary>
        public bool ShowWatermark
        {
            get { return (bool)GetValue(ShowWatermarkProperty); }
            set { SetValue(ShowWatermarkProperty, value); }
        }
        /// <summary>
        /// 逐个文件检查重复 检查文件合法性模式
        /// </summary>
        public bool OpenSingleUploadMode
        {
            get { return (bool)GetValue(OpenSingleUploadModeProperty); }
            set { SetValue(OpenSingleUploadModeProperty, value); }
        }
        /// <summary>
        /// 文件选择过滤器 
        /// </summary>
        public string Filter
        {
            get { return (string)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }
        /// <summary>
        /// 文件列表，双向绑定
        /// </summary>
        public ObservableCollection<DragFileInfo> FileCollection
        {
            // The CollectionChanged handler stays on the collection the constructor attached it
            // to; a collection assigned later through this property does not get it.
            get { return (ObservableCollection<DragFileInfo>)GetValue(FileCollectionProperty); }
            set { SetValue(FileCollectionProperty, value); }
        }

        /// <summary>
        /// 文件数量上限
        /// </summary>
        public long MaxFileCount
        {
            get { return (long)GetValue(MaxFileCountProperty); }
            set { SetValue(MaxFileCountProperty, value); }
        }
        /// <summary>
        /// 文件大小上限
        /// </summary>
        public long MaxFileSize
        {
            // Compared in bytes with FileInfo.Length. The default 20971520 is 20 × 1024 × 1024,
            // which the messages show as 20.00mb.
            get { return (long)GetValue(MaxFileSizeProperty); }
            set { SetValue(MaxFileSizeProperty, value); }
        }
        /// <summary>
        /// 文件名称最大显示长度,超过则...
        /// </summary>
        public int MaxFileNameDisplaySize
        {
            get { return (int)GetValue(MaxFileNameDisplaySizeProperty); }
            set { SetValue(MaxFileNameDisplaySizeProperty, value); }
        }
        /// <summary>
        /// 文件类型
        /// </summary>
        public int? FileType
        {
            get { return (int?)GetValue(FileTypeProperty); }
            set { SetValue(FileTypeProperty, value); }
        }
        /// <summary>
        /// 监听上传
        /// </summary>
        public event MultiFileUploadEventHandler Upload;

        /// <summary>
        /// 监听取消事件
        /// </summary>
        public event MultiFileCancelEventHandler Cancel;

        /// <summary>
        /// Hook called before Upload subscribers run; setting Handled on the args skips both the
        /// event and OnUploaded.
        /// </summary>
        protected virtual void OnUpload(MultiFileUploadEventArgs e)
        {
        }
        /// <summary>
        /// Called after Upload subscribers have run, with the Result they produced.
        /// </summary>
        protected virtual void OnUploaded(MultiFileUploadedEventArgs e)
        {
        }
        protected virtual void OnCancel(MultiFileCancelEventArgs e)
        {
        }
        /// <summary>
        /// Called when a new file has the same FileName as a listed one. In single mode, setting
        /// Handled keeps the old entry. In batch mode only IsOverride counts, and the new file is
        /// kept only when it is set.
        /// </summary>
        protected virtual void OnFileOverride(MultiFileOverrideEventArgs e)
        {

        }
        /// <summary>
        /// Single-mode hook for a file that fails a check; setting Handled drops the file instead
        /// of listing it as invalid.
        /// </summary>
        protected virtual void OnFileCheckInvalid(MultiFileInvalidEventArgs e)
        {
        }
        /// <summary>
        /// Batch-mode hook, called once after the batch with every rejected file and the number of
        /// paths offered.
        /// </summary>
        protected virtual void OnBatchFileCheckInvalid(MultiBatchFileInvalidEventArgs e)
        {
        }
        /// <summary>
        /// Single-mode hook for a file that arrives when the list is full. Handled, or leaving
        /// IsOverride unset, drops the file; IsOverride replaces the entry at index MaxFileCount -
        /// 1.
        /// </summary>
        protected virtual void OnFileCollectionFull(MultiFileCollectionFullEventArgs e)
        {
        }
        /// <summary>
        /// 检查上传队列是否已满
        /// </summary>
        /// <returns></returns>
        private bool CheckFull()
        {
            // Returns true while there is room and false once Count reaches MaxFileCount; with a
            // limit of 10 and 10 entries it returns false.
            return FileCollection.Count < MaxFileCount;
        }

        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        /// <param name="dragFile"></param>
        private bool ChecFileExists(DragFileInfo dragFile)
        {
            // File.Exists is false for a directory too, so a dropped folder fails here.
            return File.Exists(dragFile.FullFileName);
        }
        /// <summary>
        /// 检查文件格式
        /// </summary>
        /// <param name="dragFile"></param>
        private bool CheckFileFormat(DragFileInfo dragFile)
        {
            // Extensions are compared with their leading dot and are case-insensitive, so ".JPG"
            // matches ".jpg".
            return UploaderFileFilter.IsSupportFormat(dragFile.FileExtension);
        }
        /// <summary>
        /// 检查文件大小
        /// </summary>
        /// <param name="dragFile"></param>
        private bool CheckFileSize(DragFileInfo dragFile)
        {
            // A file within the limit is read fully into FileBinary here, so a passing check also
            // loads its content. A 20971520-byte file passes the default limit; one byte more
            // fails.
            if (dragFile.FileLength <= MaxFileSize)
            {
                dragFile.FileBinary = File.ReadAllBytes(dragFile.FullFileName);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检查文件重复
        /// </summary>
        /// <param name="dragFile"></param>
        private bool CheckDuplicate(DragFileInfo dragFile)
        {
            // Compares bare names with extension, case-sensitively, so same-named files from
            // different folders count as duplicates, while 'A.txt' and 'a.txt' do not.
            foreach (DragFileInfo file in FileCollection)
            {
                if (file.FileName.Equals(dragFile.FileName))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 文件合法性检查
        /// 检查是否存在
        /// 文件大小检查
        /// </summary>
        /// <param name="dragFile"></param>
        /// <returns></returns>
        private bool CheckFileValid(DragFileInfo dragFile)
        {
            // Batch-mode check that tests existence, extension and size in that order and stops at
            // the first failure. It records Invalid and the reason on the file itself and calls no
            // hook.
            if (!ChecFileExists(dragFile))
            {
                string InvalidMessage = string.Format("文件不存在");
                dragFile.Invalid = true;
                dragFile.InvalidReasonStr = InvalidMessage;
                return false;
            }

            if (!CheckFileFormat(dragFile))
            {
                string InvalidMessage = string.Format("文件格式不支持");
                dragFile.Invalid = true;
                dragFile.InvalidReasonStr = InvalidMessage;
                return false;
            }


            // Runs last because FileLength reads FileInfo.Length, which throws
            // FileNotFoundException for a missing file.
            if (!CheckFileSize(dragFile))
            {
                // Shows the limit in megabytes: 20971520 / 1024 / 1024 gives '20.00'.
                string InvalidMessage = "大小超过" + (MaxFileSize / 1024.00 / 1024.00).ToString("0.00") + "mb，无法上传";
                dragFile.Invalid = true;
                dragFile.InvalidReasonStr = InvalidMessage;
                return false;
            }
            return true;
        }
        /// <summary>
        ///  检查重复插入集合
        /// </summary>
        /// <param name="dragFileInfo"></param>
        private void CheckDuplicateAndInertToCollection(DragFileInfo dragFileInfo)
        {
            // A same-named entry triggers the override hook instead of adding a second copy.
            // Unless Handled is set, the old entry is removed and the new path goes through
            // AddFileToCollection again, so it is re-validated and then meets the capacity check.
            if (!CheckDuplicate(dragFileInfo))
            {
                // First cannot fail here, because CheckDuplicate just found a match with the same
                // comparison.
                var oldFile = FileCollection.First(file => file.FileName.Equals(dragFileInfo.FileName));

                var overrideEventArgs = new MultiFileOverrideEventArgs(oldFile, dragFileInfo);
                OnFileOverride(overrideEventArgs);
                if (!overrideEventArgs.Handled)
                {
                    OverrideFile(oldFile, dragFileInfo);
                }
                return;
            }
            // When the list is full, a subclass can replace the oldest entry with IsOverride;
            // otherwise the file is not added, so the list stays within MaxFileCount.
            if (!CheckFull())
            {
                MultiFileCollectionFullEventArgs multiFileCollectionFullArgs = new MultiFileCollectionFullEventArgs((int)MaxFileCount);
                OnFileCollectionFull(multiFileCollectionFullArgs);
                if (multiFileCollectionFullArgs.Handled)
                {
                    return;
                }
                if (multiFileCollectionFullArgs.IsOverride)
                {
                    // With Count equal to MaxFileCount, index MaxFileCount - 1 is the bottom,
                    // earliest-added entry. The new path is then re-added through
                    // AddFileToCollection.
                    OverrideLastFile(dragFileInfo);
                    return;
                }
                return;
            }
            // Inserting at index 0 keeps the newest file at the top, so the end of the list holds
            // the earliest additions.
            FileCollection.Insert(0, dragFileInfo);
        }
        /// <summary>
        /// 添加文件到集合
        /// </summary>
        /// <param name="fullFileName"></param>
        private void AddFileToCollection(string fullFileName)
        {
            // Single-mode path. Each failed check raises OnFileCheckInvalid, and unless Handled is
            // set the file is still listed, marked Invalid with its reason, after duplicate and
            // capacity handling.
            DragFileInfo dragFileInfo = new DragFileInfo(fullFileName, false, null);
            //检查文件是否存在
            if (!ChecFileExists(dragFileInfo))
            {
                string InvalidMessage = string.Format("文件不存在");
                MultiFileInvalidEventArgs multiFileInvalidEventArgs = new MultiFileInvalidEventArgs(dragFileInfo, MultiFileInvalidReasonEnum.NOT_EXSISTS, "文件不存在");
                OnFileCheckInvalid(multiFileInvalidEventArgs);
                if (multiFileInvalidEventArgs.Handled)
                {
                    return;
                }
                dragFileInfo.Invalid = true;
                dragFileInfo.InvalidReasonStr = InvalidMessage;
                CheckDuplicateAndInertToCollection(dragFileInfo);
                return;
            }
            //是否支持的格式
            if (!CheckFileFormat(dragFileInfo))
            {
                string InvalidMessage = string.Format("文件格式不支持");
                MultiFileInvalidEventArgs multiFileInvalidEventArgs = new MultiFileInvalidEventArgs(dragFileInfo, MultiFileInvalidReasonEnum.INVALID_FORMAT, "文件格式不支持");
                OnFileCheckInvalid(multiFileInvalidEventArgs);
                if (multiFileInvalidEventArgs.Handled)
                {
                    return;
                }
                dragFileInfo.Invalid = true;
                dragFileInfo.InvalidReasonStr = InvalidMessage;
                CheckDuplicateAndInertToCollection(dragFileInfo);
                return;
            }
            //是否在大小范围内
            if (!CheckFileSize(dragFileInfo))
            {
                // Same megabyte formatting as in CheckFileValid; this message also goes into the
                // hook's args.
                string InvalidMessage = string.Format($"大小超过{MaxFileSize / 1024.0 / 1024.0:0.00}mb，无法上传");
                MultiFileInvalidEventArgs multiFileInvalidEventArgs = new MultiFileInvalidEventArgs(dragFileInfo, MultiFileInvalidReasonEnum.SIZE_TO_LONG, InvalidMessage);
                OnFileCheckInvalid(multiFileInvalidEventArgs);
                if (multiFileInvalidEventArgs.Handled)
                {
                    return;
                }
                // There is no return after an oversized file, so it falls through to the insertion
                // below, marked Invalid.
                dragFileInfo.Invalid = true;
                dragFileInfo.InvalidReasonStr = InvalidMessage;
            }
            // Reached for files that pass every check and for oversized files marked Invalid.
            CheckDuplicateAndInertToCollection(dragFileInfo);
        }
        /// <summary>
        /// 批量添加文件
        /// </summary>
        /// <param name="fullFiles"></param>
        private void AddBatchFileToCollection(string[] fullFiles)
        {
            // Batch mode is the default (OpenSingleUploadMode false). The whole selection is
            // screened first and only valid files are inserted; rejected files are reported
            // together through OnBatchFileCheckInvalid and are not listed.
            if (!OpenSingleUploadMode)
            {
                List<DragFileInfo> preUploadList = new List<DragFileInfo>();
                for (var index = 0; index < fullFiles.Length; index++)
                {
                    var dragFileInfo = new DragFileInfo(fullFiles[index]);
                    // Every path is queued first. A name clash with the list removes it again
                    // unless a subclass sets IsOverride in OnFileOverride; paths within the same
                    // batch are compared only against FileCollection, not with each other.
                    preUploadList.Add(dragFileInfo);
                    //检查重复
                    if (!CheckDuplicate(dragFileInfo))
                    {
                        MultiFileOverrideEventArgs overrideArgs = new MultiFileOverrideEventArgs(this.FileCollection.First(file => file.FileName.Equals(dragFileInfo.FileName)), dragFileInfo);
                        OnFileOverride(overrideArgs);
                        if (!overrideArgs.IsOverride)
                        {
                            preUploadList.Remove(dragFileInfo);
                        }
                    }
                }
                //检查文件规范
                List<DragFileInfo> deleteList = new List<DragFileInfo>();
                List<DragFileInfo> invalidList = new List<DragFileInfo>();
                // CheckFileValid marks each failing file and reads the bytes of valid ones.
                // Failures are removed afterwards in a second pass because List.ForEach throws if
                // the list changes while it runs.
                preUploadList.ForEach(file =>
                {
                    if (!CheckFileValid(file))
                    {
                        deleteList.Add(file);
                        invalidList.Add(file);
                    }
                });

                deleteList.ForEach(file =>
                {
                    preUploadList.Remove(file);
                });
                //数量判定
                long overflowCount = FileCollection.Count + preUploadList.Count - MaxFileCount;
                for (int i = 0; i < overflowCount && preUploadList.Count > 0; i++)
                {
                    preUploadList[0].Invalid = true;
                    preUploadList[0].InvalidReasonStr = "上传队列已满";
                    invalidList.Add(preUploadList[0]);
                    preUploadList.RemoveAt(0);
                }
                //上传
                preUploadList.ForEach(file =>
                {
                    // Removing a same-named entry first turns an approved override into a
                    // replacement. Because each insert goes to index 0, the last path of the
                    // selection ends up at the top.
                    DeleteFileFromCollection(file.FileName);
                    FileCollection.Insert(0, file);
                });
                if (invalidList.Count > 0)
                {
                    // fullFiles.Length counts every path offered, including duplicates dropped
                    // without IsOverride, which are not in invalidList.
                    OnBatchFileCheckInvalid(new MultiBatchFileInvalidEventArgs(invalidList, fullFiles.Length));
                }
            }
            else
            {
                for (int index = 0; index < fullFiles.Length; index++)
                {
                    // Each path is handled on its own, so hooks fire per file and the count limit
                    // is checked file by file.
                    AddFileToCollection(fullFiles[index]);
                }
            }
        }
        /// <summary>
        /// 从Collection中删除指定的文件
        /// </summary>
        /// <param name="fileName"></param>
        private void DeleteFileFromCollection(string fileName)
        {
            // Returning right after Remove leaves the foreach before it advances, which would
            // otherwise throw because the collection changed during enumeration. Only the first
            // match is removed.
            foreach (DragFileInfo file in FileCollection)
            {
                if (file.FileName.Equals(fileName))
                {
                    FileCollection.Remove(file);
                    return;
                }
            }
        }
        /// <summary>
        /// 删除所有文件
        /// </summary>
        private void ClearFiles()
        {
            FileCollection.Clear();
        }
        /// <summary>
        /// 覆盖文件
        /// </summary>
        /// <param name="oldFile"></param>
        /// <param name="newFile"></param>
        private void OverrideFile(DragFileInfo oldFile, DragFileInfo newFile)
        {
            // The new file is re-validated through AddFileToCollection rather than inserted
            // directly.
            DeleteFileFromCollection(oldFile.FileName);
            AddFileToCollection(newFile.FullFileName);
        }
        private void OverrideLastFile(DragFileInfo fileInfo)
        {
            // Expects at least MaxFileCount entries; a shorter list makes RemoveAt throw
            // ArgumentOutOfRangeException.
            FileCollection.RemoveAt((int)MaxFileCount - 1);
            AddFileToCollection(fileInfo.FullFileName);
        }
        /// <summary>
        /// 文件上传集合发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The watermark shows only while the list is empty and hides after any change that
            // leaves items in it.
            if (FileCollection.Count == 0)
            {
                ShowWatermark = true;
            }
            else
            {
                ShowWatermark = false;
            }
        }
        /// <summary>
        /// 拖拽到区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiFileDragger_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // For FileDrop the data is the array of dropped paths; it is copied element by
                // element into a string[] for the batch path.
                System.Array array = (System.Array)e.Data.GetData(DataFormats.FileDrop);
                string[] fullFileNames = new string[array.Length];
                int index = 0;
                foreach (var path in array)
                {
                    fullFileNames[index] = path.ToString();
                    index++;
                }
                AddBatchFileToCollection(fullFileNames);
            }
        }

        /// <summary>
        /// 文件信息
        /// </summary>
        public class DragFileInfo : INotifyPropertyChanged, ICloneable
        {
            /// <summary>
            /// The name, path, size and extension properties all read this one FileInfo.
            /// </summary>
            private FileInfo fileInfo;
            private bool invalid;
            private string invalidReasonStr;
            /// <summary>
            /// Filled by CheckFileSize when the file passes the size check; null until then and
            /// never announced through PropertyChanged.
            /// </summary>
            private byte[] fileBinary;
            public DragFileInfo()
            { }
            /// <summary>
            /// Starts with Invalid true and no reason.
            /// </summary>
            public DragFileInfo(FileInfo file)
            {
                this.FileInfo = file;
                this.Invalid = true;
                this.InvalidReasonStr = null;
            }
            public DragFileInfo(FileInfo file, bool fileIsValid)
            {
                this.FileInfo = file;
                // The second argument is stored as Invalid.
                this.Invalid = fileIsValid;
                this.InvalidReasonStr = null;
            }
            public DragFileInfo(FileInfo file, bool fileInvalid, string fileInvalidReason)
            {
                this.FileInfo = file;
                this.Invalid = fileInvalid;
                this.InvalidReasonStr = fileInvalidReason;
            }
            public DragFileInfo(string fullFileName, bool invalid = false, string invalidReason = null)
            {
                // Writes the field directly, so no change notifications are raised. Constructing a
                // FileInfo doesn't require the file to exist, so a missing path is accepted here
                // and caught later by the existence check.
                this.fileInfo = new FileInfo(fullFileName);
                this.Invalid = invalid;
                this.InvalidReasonStr = invalidReason;
            }

            /// <summary>
            /// 文件信息
            /// </summary>
            public FileInfo FileInfo
            {
                get => fileInfo;
                set
                {
                    fileInfo = value;
                    OnPropertyChanged("FileInfo");
                    // The other properties are computed from fileInfo, so each of them is
                    // announced as changed when it is replaced.
                    OnPropertyChanged("FileName");
                    OnPropertyChanged("FileDisplayName");
                    OnPropertyChanged("FullFileName");
                    OnPropertyChanged("FileLength");
                    OnPropertyChanged("FileExtension");

                }
            }
            /// <summary>
            /// 文件名称(不带扩展名)
            /// </summary>
            public string DisplayFileName
            {
                get
                {
                    // Keeps everything up to and including the last dot, so 'report.pdf' gives
                    // 'report.'. A name with no dot gives an empty string, since LastIndexOf
                    // returns -1.
                    return this.FileInfo.Name.Substring(0, FileName.LastIndexOf('.') + 1);
                }
            }
            /// <summary>
            /// 文件扩展名
            /// </summary>
            public string DisplayFileExtension
            {
                get
                {
                    if (!string.IsNullOrEmpty(FileInfo.Extension) && FileInfo.Extension.Length >= 1)
                    {
                        // Drops the leading dot, so '.pdf' becomes 'pdf'; a file with no extension
                        // gives an empty string.
                        return FileInfo.Extension.Substring(1);
                    }
                    return string.Empty;
                }
            }

            /// <summary>
            /// 文件名称(带扩展名)
            /// </summary>
            public string FileName
            {
                get => fileInfo.Name;
            }


            /// <summary>
            /// 全文件名
            /// </summary>
            public string FullFileName
            {
                get { return fileInfo.FullName; }
            }
            /// <summary>
            /// 文件的大小
            /// </summary>
            public long FileLength
            {
                // FileInfo.Length throws FileNotFoundException for a missing file, so callers
                // check existence first.
                get { return fileInfo.Length; }
            }
            /// <summary>
            /// 文件扩展名
            /// </summary>
            public string FileExtension
            {
                get { return this.fileInfo.Extension; }
            }
            /// <summary> 
            /// 文件不可用
            /// </summary>
            public bool Invalid
            {
                get { return invalid; }
                set
                {
                    invalid = value;
                    OnPropertyChanged("Invalid");
                }
            }

            /// <summary>
            /// 无效原因
            /// </summary>
            public string InvalidReasonStr
            {
                get
                {
                    return invalidReasonStr;
                }
                set
                {
                    invalidReasonStr = value;
                    OnPropertyChanged("InvalidReasonStr");
                }
            }

            /// <summary>
            /// 文件内容
            /// </summary>
            public byte[] FileBinary
            {
                get { return fileBinary; }
                set { this.fileBinary = value; }
            }
            /// <summary>
            /// 通知属性更改事件处理
            /// </summary>
            /// <param name="propertyName"></param>
            protected void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            public event PropertyChangedEventHandler PropertyChanged;
            public override string ToString()
            {
                // Produces 'Path:<full path>|Status:<state>|' and, for an invalid file, the reason
                // after that.
                var str = new StringBuilder();
                str.Append("Path:" + this.FullFileName + "|");
                string State = "可上传";
                if (this.Invalid)
                {
                    State = "不可上传";
                }
                str.AppendFormat($"Status:{State}|");
                if (this.Invalid)
                {
                    str.Append($"Invalid Reason:{InvalidReasonStr}");
                }
                return str.ToString();
            }

            public object Clone()
            {
                DragFileInfo clone = new DragFileInfo(); ;
                // Uses a fresh FileInfo built from the path and a separate copy of the byte array,
                // so the clone shares neither with the original.
                clone.FileInfo = new FileInfo(this.FullFileName);
                clone.Invalid = this.Invalid;
                clone.InvalidReasonStr = this.InvalidReasonStr;
                if (null != this.FileBinary)
                {
                    var buffer = new byte[this.FileBinary.Length];
                    Array.Copy(this.FileBinary, buffer, this.FileBinary.Length);
                    clone.FileBinary = buffer;
                }
                return clone;
            }

        }
        /// <summary>
        /// 表示格式过滤器 例如 图片类型格式*.jpg,*.png
        /// </summary>
        public class UploaderFilter
        {
            /// <summary>
            /// 分类型的文件集合
            /// </summary>
            private Dictionary<string, List<string>> supports;
            /// <summary>
            /// 格式字符串
            /// </summary>
            private string supportsStr;
            /// <summary>
            /// 输入必须是有效的字符串
            /// </summary>
            /// <param name="filterStr"></param>
            public UploaderFilter(string filterStr)
            {
                // Parses at once; the string itself is kept as given for SupportsStr.
                supportsStr = filterStr;
                supports = SupportStrToSupports(filterStr);
            }
            /// <summary>
            /// 输入必须是有效的集合
            /// </summary>
            /// <param name="supportsCollection"></param>
            public UploaderFilter(Dictionary<string, List<string>> supportsCollection)
            {
                // The dictionary is stored, not copied. It must be assigned before
                // SupportsToSupportStr runs, because that method reads the Supports property
                // rather than its argument.
                supports = supportsCollection;
                supportsStr = SupportsToSupportStr(supportsCollection);
            }
            /// <summary>
            /// Setting Supports or SupportsStr later doesn't update the other one.
            /// </summary>
            public Dictionary<string, List<string>> Supports { get => supports; set => supports = value; }
            public string SupportsStr
            {
                get
                {
                    return supportsStr;
                }
                set
                {
                    this.supportsStr = value;
                }
            }

            /// <summary>
            /// 字符串转换对象
            /// 文件格式种类之间通过|区分，文件种类名称通过中文字符串标识，一个文件格式种类之下包含多个文件类型后缀。
            /// </summary>
            /// <param name="supportStr">*.png;*.jpg|图片格式|</param>
            /// <returns></returns>
            private Dictionary<string, List<string>> SupportStrToSupports(string supportStr)
            {
                Dictionary<string, List<string>> retSupports = new Dictionary<string, List<string>>();

                // Each match is a group name: a run of Chinese characters followed by '|', with an
                // optional '|' before it. The text from the end of one match to the start of the
                // next is that group's pattern list.
                Regex reg = new Regex("[|]?[一-龥]+[|]");
                MatchCollection matches = reg.Matches(supportStr);
                for (int i = 0; i < matches.Count; i++)
                {
                    var key = matches[i].Value.Trim('|');
                    int startIndex = matches[i].Index + matches[i].Value.Length;

                    int? nextIndex = null;
                    if (i + 1 < matches.Count)
                    {
                        nextIndex = matches[i + 1].Index;
                    }
                    string str = string.Empty;
                    if (nextIndex != null)
                    {
                        str = supportStr.Substring(startIndex, nextIndex.Value - startIndex);
                    }
                    else
                    {
                        str = supportStr.Substring(startIndex);
                    }

                    // Example: '图片|*.png;*.jpg|文档|*.doc' matches '图片|' and '|文档|', giving 图片 →
                    // [.png, .jpg] and 文档 → [.doc]. Removing '*' keeps the dot, and Except drops
                    // empty parts and repeats. A repeated group name makes Dictionary.Add throw
                    // ArgumentException, and names without Chinese characters produce no groups at
                    // all.
                    retSupports.Add(key, str.Replace("*", "").Split(';').ToList().Except(new List<string>() { "" }).ToList());
                }

                return retSupports;
            }

            /// <summary>
            /// 类型的文件集合字符串转换对象
            /// 文件格式种类之间通过|区分，文件种类名称通过中文字符串标识，一个文件格式种类之下包含多个文件类型后缀。
            /// </summary>
            /// <param name="supports"></param>
            /// <returns></returns>
            private string SupportsToSupportStr(Dictionary<string, List<string>> supports)
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (var filter in Supports)
                {
                    // Example: {图片: [.png, .jpg]} builds '图片|*.png;*.jpg;|', and the final TrimEnd
                    // leaves '图片|*.png;*.jpg;'; further groups follow after a '|'.
                    stringBuilder.AppendFormat("{0}" + "|", filter.Key);
                    filter.Value.ForEach(ext =>
                    {
                        stringBuilder.AppendFormat(@"*" + ext + ";");
                    });
                    stringBuilder.Append("|");
                }
                return stringBuilder.ToString().TrimEnd('|');
            }
            /// <summary>
            /// 是否合法
            /// </summary>
            /// <param name="fileExt"></param>
            /// <returns></returns>
            public bool IsSupportFormat(string fileExt)
            {
                foreach (var type in Supports)
                {
                    // A match in any group is enough; with no groups parsed, every extension is
                    // rejected.
                    if (type.Value.Contains(fileExt, StringComparer.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// 获取支持的格式
            /// </summary>
            /// <returns></returns>
            public string GetSupportFormatStr()
            {
                var strBuilder = new StringBuilder();
                foreach (var type in Supports)
                {
                    // Lists every extension of every group followed by a space, for example '.png
                    // .jpg .doc '.
                    type.Value.ForEach(ext => { strBuilder.AppendFormat("{0} ", ext); });
                }
                return strBuilder.ToString();
            }
        }

    }
}
