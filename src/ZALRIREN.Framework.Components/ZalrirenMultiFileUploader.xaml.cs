/*
 * Attachment uploader built on the same drag-and-drop base class, using the framework's message
 * box, toast and dialog. OnUpload checks the batch: it must be non-empty after invalid files are
 * removed, and a file type must be chosen. Only then does it subscribe the Upload handler. That
 * handler runs DoUpload behind a loading indicator and stores the server reply in Result.
 * OnUploaded removes the handler again and shows a success or failure toast. Batch validation
 * failures appear in a modal error-list dialog.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using ZalrirenMsgBox = ZALRIREN.Framework.BaseControls.ZalrirenMessageBox;
using ZalrirenToast = ZALRIREN.Framework.BaseControls.ZalrirenToast;
using ZalrirenDialog = ZALRIREN.Framework.BaseControls.ZalrirenDialog;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// ZalrirenMultiFileUploader.xaml 的交互逻辑
    /// </summary>
    public partial class ZalrirenMultiFileUploader : MultiFileDragger
    {
        /// <summary>
        /// 上传结果
        /// </summary>
        public ServerResponseSingleData<List<UploadAttachmentRspItem>> Result { get; private set; }

        public ZalrirenMultiFileUploader()
        {
            InitializeComponent();
        }

        protected override void OnFileCollectionFull(MultiFileCollectionFullEventArgs e)
        {
            e.Handled = ZalrirenMsgBox.Show(string.Format("最多支持{0}个文件，是否覆盖之前的文件？", e.AllowMaxFileCount), "覆盖提示", Buttons.OKCancel, Images.Q) != Results.OK;
            //true 不需要覆盖, false需要覆盖现有文件
            e.IsOverride = !e.Handled;
        }

        protected override void OnUpload(MultiFileUploadEventArgs e)
        {
            // Invalid files are removed first, so a batch made only of invalid files counts as
            // empty in the check below.
            e.UploadFileList = e.UploadFileList.FindAll(file => !file.Invalid);
            e.Handled = false;

            //不允许空上传
            if (e.UploadFileList == null || e.UploadFileList.Count == 0)
            {
                // Each rejection sets Handled true, shows a message and returns before the handler
                // is subscribed.
                e.Handled = true;
                ZalrirenMsgBox.Show("至少上传一个附件", "上传附件", Buttons.OK, Images.Q);
                return;
            }
            //警告 文件类型必选
            if (FileType == null)
            {
                e.Handled = true;
                ZalrirenMsgBox.Show("请选择附件类型", "上传附件", Buttons.OK, Images.Q);
                return;
            }
            // Each call that passes both checks adds the handler once more; OnUploaded's removal
            // keeps repeated uploads from invoking it several times.
            this.Upload += ZalrirenMultiFileUploader_Upload;
        }

        /// <summary>
        /// 文件覆盖
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFileOverride(MultiFileOverrideEventArgs e)
        {
            // IsOverride becomes true only for an explicit OK; Handled is not touched here.
            e.IsOverride = ZalrirenMsgBox.Show(e.newFile.FileName + "已存在，确认是否覆盖？", "覆盖提示", Buttons.OKCancel, Images.Q).Equals(Results.OK);
        }

        /// <summary>
        /// 文件校验未通过
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFileCheckInvalid(MultiFileInvalidEventArgs e)
        {
            // Every failure reason is treated alike here, with Handled set to true.
            e.Handled = true;
        }

        /// <summary>
        /// 取消附件上传
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCancel(MultiFileCancelEventArgs e)
        {
        }

        /// <summary>
        /// 批量校验未通过
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBatchFileCheckInvalid(MultiBatchFileInvalidEventArgs e)
        {
            StringBuilder builder = new StringBuilder();
            e.InvalidFileList.ForEach(file => builder.Append(file.FileName + ": " + file.InvalidReasonStr + "\n"));

            // The error list receives the invalid files and the total count, and the dialog is
            // owned by the window hosting this control.
            MultiFileUploaderErrorList content = new MultiFileUploaderErrorList(e.InvalidFileList, e.Total);
            ZalrirenDialog zalrirenDialog = new ZalrirenDialog
            {
                Title = "上传附件",
                Owner = Window.GetWindow(this),
                Width = 480,
                Height = 400,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true,
                Buttons = Buttons.OK,
                Content = content,
            };
            // ShowDialog blocks until the user closes the error list.
            zalrirenDialog.ShowDialog();
        }

        /// <summary>
        /// 上传完成回调
        /// </summary>
        /// <param name="e"></param>
        protected override void OnUploaded(MultiFileUploadedEventArgs e)
        {
            // This undoes the subscription made in OnUpload after a batch passed its checks.
            this.Upload -= ZalrirenMultiFileUploader_Upload;

            //产品交互要求显示一个toast提示文件上传成功或失败,当前需求不做细节处理 
            string result = e.Result ? "成功" : "失败";
            ZalrirenToast.Show("文件上传" + result);
        }

        private void ZalrirenMultiFileUploader_Upload(object sender, MultiFileUploadEventArgs e)
        {
            // FileType is read into a local before the work goes to ShowLoading; OnUpload already
            // rejected a null FileType.
            int fileType = FileType.Value;
            MultiFileUploaderLoading.ShowLoading(() =>
            {
                // The upload outcome is passed back through e.Result.
                e.Result = DoUpload(e, fileType);
            });
        }

        /// <summary>
        /// Builds one request named file_list with the chosen type and one attachment (bytes and
        /// name) per file, then sends it through the context's common service. It returns true only
        /// when a context exists and both the reply and its result are non-null. For example, a
        /// missing context returns false and leaves Result as it was.
        /// </summary>
        private bool DoUpload(MultiFileUploadEventArgs e, int fileType)
        {
            List<DragFileInfo> uploadFileList = e.UploadFileList;
            UploadAttachmentReq reqObj = new UploadAttachmentReq();
            reqObj.file_type = fileType;
            reqObj.name = "file_list";
            reqObj.attachment = new List<UploadAttachmentItem>();
            uploadFileList.ForEach(file =>
            {
                UploadAttachmentItem attachment = new UploadAttachmentItem();
                attachment.file_bytes = file.FileBinary;
                attachment.file_name = file.FileName;
                reqObj.attachment.Add(attachment);
            });
            IComponentsContext context = ComponentsContextFactory.Inst.GetContext();
            if (context != null)
            {
                ServerResponseSingleData<List<UploadAttachmentRspItem>> res = context
                    .DataCenterContext.CommonService.UploadAttachment(reqObj);
                // Result is overwritten even with a null reply, so a failed call clears any
                // earlier result.
                this.Result = res;
                if (this.Result != null && this.Result.result != null)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
