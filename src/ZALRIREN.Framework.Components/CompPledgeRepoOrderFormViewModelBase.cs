/*
 * ViewModel base for a pledge repo order form. It holds one PledgeRepoOrder in NewCreateOrder, and
 * derived forms supply the order (BuilderOrder) and its defaults (SetDefaultValue).
 * InitPledgeRepoOrder ties these together: it fills in missing parts, loads the pledged-bonds
 * panel and attachment list, and subscribes NewObjPropertyChanged. From then on, each property
 * change on the order or its OrderLoan is passed to PledgeRepoCalculator and may raise
 * OnChoosePortfolio or OnChooseBond. Attachments are uploaded, removed and downloaded through
 * OrderService and CommonService, drafts are saved through OrderService, and remarks and portfolio
 * ids are cached locally per MenuId.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 质押式融券新建编辑界面ViewModel
    /// </summary>
    public abstract class CompPledgeRepoOrderFormViewModelBase : FCViewModelBase, ICompCreatePledgeRepoOrderOutFunction
    {
        /// <summary>
        /// Null when the form is not a CompCreatePledgeRepoOrder; _form keeps the control in every
        /// case.
        /// </summary>
        protected CompCreatePledgeRepoOrder _view;

        /// <summary>
        /// The form control: the pledge repo form, or that of another repo kind built on this one;
        /// the dialogs are owned by its window.
        /// </summary>
        protected readonly Control _form;
        /// <summary>
        /// Panel that shows the order's pledged bonds; it may be null, and InitPledgeRepoOrder then
        /// skips loading it.
        /// </summary>
        protected PledgedBondsPanel _pledgeBondsPanel;
        /// <summary>
        /// Supplies the MenuId that keys the local remark and portfolio caches.
        /// </summary>
        protected CompPledgeRepoOrderParameter _compPledgeRepoOrderParameter;
        internal readonly IDataCenterContext _dataCenterContext;

        /// <summary>
        /// Recomputes dependent order fields each time NewObjPropertyChanged sees a property
        /// change.
        /// </summary>
        private PledgeRepoCalculator _calculator;

        #region Command

        private ICommand _riskTrialCommand;

        private ICommand _openFileUploaderDlgCommand;

        private RelayCommand<int> _previewCommand;

        private RelayCommand<int> _downloadCommand;

        private RelayCommand<int> _deleteCommand;

        private ICommand _intelligentInstructionCommand;

        private ICommand _cancelCommand;

        private ICommand _saveDraftCommand;

        private ICommand _ResetCommand;

        private ICommand _commitCommand;

        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        public CompPledgeRepoOrderFormViewModelBase(Control view, PledgedBondsPanel panel, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompPledgeRepoOrderParameter para)
            : base(loggerContext)
        {
            // The form is stored before anything else because every dialog in this class takes its
            // owner window from it.
            _form = view;
            _view = view as CompCreatePledgeRepoOrder;
            _pledgeBondsPanel = panel;
            _compPledgeRepoOrderParameter = para;
            _dataCenterContext = dataCenterContext;
            // The calculator is built here from the data center's formula service, so it exists
            // before any order is subscribed.
            _calculator = new PledgeRepoCalculator(_dataCenterContext.FormulaService);
            // Runs at construction, when NewCreateOrder still holds the default order with an
            // empty OrderLoan.
            SearchAttachments();
        }

        /// <summary>
        /// Raised with the order's PortfolioId whenever that property changes.
        /// </summary>
        public event Action<int?> OnChoosePortfolio;

        /// <summary>
        /// The bond of the order: the first of its pledged bonds.
        /// </summary>
        public event Action<string, int> OnChooseBond;

        /// <summary>
        /// Derived forms create the order here; InitPledgeRepoOrder() calls it first and then
        /// completes the result.
        /// </summary>
        protected abstract PledgeRepoOrder BuilderOrder();

        /// <summary>
        /// Called near the end of InitPledgeRepoOrder, after panels, attachments and handlers are
        /// set up, so defaults see a complete order.
        /// </summary>
        protected abstract void SetDefaultValue(PledgeRepoOrder pledgeRepoOrder);

        /// <summary>
        /// Starts with an empty OrderLoan so bindings to the loan have an object before
        /// InitPledgeRepoOrder runs.
        /// </summary>
        private PledgeRepoOrder _newCreateOrder = new PledgeRepoOrder
        {
            OrderLoan = new PledgeRepoInfo(),
        };

        /// <summary>
        /// 待创建质押式融券数据
        /// </summary>
        public PledgeRepoOrder NewCreateOrder
        {
            get => _newCreateOrder;
            set
            {
                // Compares references, so assigning the same instance again raises no change
                // notification.
                if (_newCreateOrder != value)
                {
                    _newCreateOrder = value;
                    AfterNewCreateOrderChanged();
                    OnPropertyChanged(nameof(NewCreateOrder));
                }
            }
        }

        private void AfterNewCreateOrderChanged()
        {
        }

        /// <summary>
        /// Turns on validation after each property change for the order and its loan; either one
        /// being null is simply skipped.
        /// </summary>
        protected void OpenPropertyChangedRealValidate(PledgeRepoOrder pledgeRepoOrder)
        {
            pledgeRepoOrder?.ModifyValidateAfterPropertyChanged(true);
            pledgeRepoOrder?.OrderLoan?.ModifyValidateAfterPropertyChanged(true);
        }

        #region Command

        public ICommand RiskTrialCommand => _riskTrialCommand ?? (_riskTrialCommand = new RelayCommand(OnRiskTrialCommand));

        /// <summary>
        /// Shows the risk trial list for viewing only; the dialog's result is not used, unlike
        /// ShowRiskInfo.
        /// </summary>
        protected virtual void OnRiskTrialCommand()
        {
            Window window = Window.GetWindow(_form);
            ZalrirenDialog dlg = new ZalrirenDialog
            {
                Owner = window,
                Title = "风险试算",
                Buttons = Buttons.OpenCancel,
                MaxWidth = 960,
                MaxHeight = 490,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true
            };

            CompRiskTrialList userControl = new CompRiskTrialList();
            userControl.InitDataContext(LoggerContext, RiskViewBusinessType.风险试算);
            dlg.Content = userControl;
            dlg.ShowDialog();
        }

        //上传文件
        public ICommand OpenFileUploaderDlgCommand => _openFileUploaderDlgCommand ?? (_openFileUploaderDlgCommand = new RelayCommand(OnOpenFileUploaderDlgCommand));

        /// <summary>
        /// The dialog closes with true only through the uploader's Upload event and with false
        /// through its Cancel event; the attachment list changes only on true and a successful
        /// upload.
        /// </summary>
        private void OnOpenFileUploaderDlgCommand()
        {
            ZalrirenDialog uploadDialog = new ZalrirenDialog
            {
                Title = "上传附件",
                Owner = Window.GetWindow(_form),
                Width = 480,
                Height = 400,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true,
                Buttons = Buttons.OpenCancel,
            };
            ZalrirenMultiFileUploader zalrirenMultiFileUploader = new ZalrirenMultiFileUploader();
            zalrirenMultiFileUploader.Cancel += (sender, e) =>
            {
                uploadDialog.DialogResult = false;
                uploadDialog.Close();
            };

            zalrirenMultiFileUploader.Upload += (sender, e) =>
            {
                uploadDialog.DialogResult = true;
                uploadDialog.Close();
            };
            uploadDialog.Content = zalrirenMultiFileUploader;
            var result = uploadDialog.ShowDialog();
            if (result == true)
            {
                // A successful upload needs error_code "0" and at least one returned file;
                // anything else shows an error, with error_info appended when a result exists.
                if (zalrirenMultiFileUploader.Result != null && zalrirenMultiFileUploader.Result.error_code == "0"
                    && zalrirenMultiFileUploader.Result.result != null && zalrirenMultiFileUploader.Result.result.Count > 0)
                {
                    LoadingViewModelEx.BusyAndAsyncExecute(this, 0, () =>
                    {
                        // A saved order (one with an OrderId) has the files linked on the server
                        // at once. A new order only lists them here, and they reach the server
                        // through AttachInfoList when the draft is saved.
                        if (NewCreateOrder?.OrderId != null)
                        {
                            var req = new CreateOrderAttachReq();
                            req.OrderId = NewCreateOrder?.OrderId;
                            req.AttachInfoCommandList = new List<AttachInfoCommandListItem>();
                            zalrirenMultiFileUploader.Result.result.ForEach(attach =>
                            {
                                var attachInfo = new AttachInfoCommandListItem
                                {
                                    FileId = attach.fileId,
                                    FileClassifyNo = attach.fileType,
                                    FileOriginName = attach.fileOriginName,
                                    FileSize = attach.fileSize
                                };
                                req.AttachInfoCommandList.Add(attachInfo);
                            });

                            // If linking fails or no response comes back, nothing is added to the
                            // view, even though the files were uploaded.
                            var rsp = _dataCenterContext.OrderService.CreateOrderAttach(req);
                            if (rsp == null || rsp.error_code != "0")
                            {
                                return;
                            }

                            // Only files whose FileId the server confirms are shown. For example,
                            // if 5, 6 and 7 were uploaded and the response lists 5 and 7, the view
                            // gains 5 and 7.
                            var uploadList = new List<UploadAttachmentRspItem>();
                            zalrirenMultiFileUploader.Result.result.ForEach(attach =>
                            {
                                if (rsp.result.Exists(item => item.FileId == attach.fileId))
                                {
                                    uploadList.Add(attach);
                                }
                            });
                            AddRangeAttachmentsView(uploadList);
                            return;
                        }
                        // Reached only for an order without an OrderId; all uploaded files are
                        // added.
                        AddRangeAttachmentsView(zalrirenMultiFileUploader.Result.result);
                    });
                }
                else
                {
                    string error = "上传文件失败";
                    if (zalrirenMultiFileUploader.Result != null)
                    {
                        error += $"：{zalrirenMultiFileUploader.Result.error_info}";
                    }
                    ZalrirenMessageBox.Show(error, "文件上传失败", Buttons.OK, Images.Error);
                }
            }
        }

        /// <summary>
        /// 预览
        /// </summary>
        public RelayCommand<int> PreviewCommand => _previewCommand ?? (_previewCommand = new RelayCommand<int>(OnPreviewCommand));

        private void OnPreviewCommand(int fileId)
        {
            // First throws if no attachment has this FileId.
            ZalrirenMessageBox.Show($"预览文件：[{Attachments.First(item => item.FileId == fileId).FileStoreName}]暂未开发");
        }

        /// <summary>
        /// 下载
        /// </summary>
        public RelayCommand<int> DownloadCommand => _downloadCommand ?? (_downloadCommand = new RelayCommand<int>(OnDownloadCommand));

        //单个下载
        private void OnDownloadCommand(int fileId)
        {
            DownloadSingleFile(fileId);
        }
        //单个文件下载
        private void DownloadSingleFile(int fileId)
        {
            // The user picks a target folder first; cancelling the folder dialog ends the download
            // with no message.
            using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                folderBrowserDialog.ShowNewFolderButton = true;
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var context = ComponentsContextFactory.Inst.GetContext();
                    if (context != null)
                    {
                        var attachment = Attachments.First(item => item.FileId == fileId);
                        // The saved name is a yyyyMMddHHmmss stamp, an underscore, then the
                        // original file name, so repeated downloads of the same file do not share
                        // a name.
                        string fileName = System.IO.Path.Combine(folderBrowserDialog.SelectedPath, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + attachment.FileOriginName);
                        var req = new DownloadAttachmentReq();
                        req.file_id = fileId.ToString() ?? "";
                        // Only error_code "0" counts as success; any other code shows the failure
                        // message.
                        if (context.DataCenterContext.CommonService.DownloadAttachment(req, fileName).error_code == "0")
                        {
                            ZalrirenMessageBox.Show("文件下载完毕，并保存在" + fileName);
                        }
                        else
                        {
                            ZalrirenMessageBox.Show("文件下载失败");
                        }
                    }
                }
            }
        }

        //批量文件下载
        private void DownloadBatchFile(List<int> fileIds)
        {
            // Same flow as DownloadSingleFile, but all ids go in one request and the result is
            // saved as a single stamped .zip file.
            using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                folderBrowserDialog.ShowNewFolderButton = true;
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var context = ComponentsContextFactory.Inst.GetContext();
                    if (context != null)
                    {
                        string fileName = System.IO.Path.Combine(folderBrowserDialog.SelectedPath, DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip");
                        var reqCopy = new DownloadAttachmentReq();
                        StringBuilder fileIdsBuilder = new StringBuilder();

                        // Ids are joined with commas and the trailing comma is trimmed, so [3, 8,
                        // 12] becomes "3,8,12".
                        fileIds.ForEach(file => fileIdsBuilder.AppendFormat($"{file},"));
                        reqCopy.file_id = fileIdsBuilder.ToString().TrimEnd(',');

                        if (context.DataCenterContext.CommonService.DownloadAttachment(reqCopy, fileName).error_code == "0")
                        {
                            ZalrirenMessageBox.Show("文件下载完毕，并保存在" + fileName);
                        }
                        else
                        {
                            ZalrirenMessageBox.Show("文件下载失败");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public RelayCommand<int> DeleteCommand => _deleteCommand ?? (_deleteCommand = new RelayCommand<int>(OnDeleteCommand));

        /// <summary>
        /// Removes one attachment, first on the server when the order already has an OrderId, and
        /// then from the view.
        /// </summary>
        private void OnDeleteCommand(int fileId)
        {
            //连接服务
            LoadingViewModelEx.BusyAndAsyncExecute(this, 1, () =>
            {
                if (NewCreateOrder?.OrderId != null)
                {
                    var req = new RemoveOrderAttachReq();
                    req.OrderId = this.NewCreateOrder?.OrderId;
                    req.FileIdList = new List<FileIdListItem>()
                    {
                        new FileIdListItem
                        {
                            FileId = fileId
                        }
                    };

                    var rsp = _dataCenterContext.OrderService.RemoveOrderAttach(req);

                    // A failed or missing response returns early, so the list keeps the file the
                    // server still holds.
                    if (rsp == null || rsp.error_code != "0")
                    {
                        return;
                    }
                }

                // The list is rebuilt without the file and assigned as a new collection, so the
                // Attachments setter raises its change notification.
                var list = new List<AttachmentRspItem>();
                foreach (var item in Attachments)
                {
                    if (item.FileId != fileId)
                    {
                        list.Add(item);
                    }
                }

                Attachments = new ObservableCollection<AttachmentRspItem>(list);
            });
        }

        /// <summary>
        /// 智能指令
        /// </summary>
        public ICommand IntelligentInstructionCommand => _intelligentInstructionCommand ?? (_intelligentInstructionCommand = new RelayCommand(OnIntelligentInstructionCommand));
        protected virtual void OnIntelligentInstructionCommand()
        {

        }

        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand));
        protected virtual void OnCancelCommand()
        {
        }

        /// <summary>
        /// 保存草稿
        /// </summary>
        public ICommand SaveDraftCommand => _saveDraftCommand ?? (_saveDraftCommand = new RelayCommand(OnSaveDraftCommand));

        protected virtual void OnSaveDraftCommand()
        {
            // Nothing is saved unless the user confirms with OK.
            if (ZalrirenMessageBox.Show("确认是否保存草稿？", "提示", Buttons.OKCancel, Images.Warning) == Results.OK)
            {
                // The current attachment list is copied onto the order, even when it is empty, so
                // removed files are not saved again.
                if (Attachments != null)
                {
                    NewCreateOrder.AttachInfoList = Attachments.ToList();
                }

                // The draft call sends NewCreateOrder as it stands, including the attachment list
                // copied just above.
                LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1,
                    p => p.OrderService.CreatePledgeRepoOrderDraft(NewCreateOrder),
                    res =>
                    {
                        // On success a fresh order is built through InitPledgeRepoOrder, so the
                        // form starts empty after the save; on failure the order stays and
                        // error_info is shown.
                        if (res.error_code == "0")
                        {
                            ZalrirenToast.Show(null, $"保存草稿成功", Images.Information, false, 3000);
                            //仅刷新创建界面
                            LoadingViewModelEx.BusyAndAsyncExecute(this, -1, () => { NewCreateOrder = InitPledgeRepoOrder(); }, ClearFlag);
                        }
                        else
                        {
                            ZalrirenToast.Show(res.error_info, "保存草稿失败", Images.Error, false, 3000);
                        }
                    });
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        public ICommand ResetCommand => _ResetCommand ?? (_ResetCommand = new RelayCommand(OnResetCommand));
        private void OnResetCommand()
        {
            // Reset runs only after the user answers Yes.
            if (ZalrirenMessageBox.Show($"是否重置？", "确认提示", Buttons.YesNo, Images.Question) == Results.Yes)
            {
                Reset();
            }
        }

        protected virtual void Reset()
        {
        }

        /// <summary>
        /// 委托
        /// </summary>
        public ICommand CommitCommand => _commitCommand ?? (_commitCommand = new RelayCommand(OnCommitCommand));

        protected virtual void OnCommitCommand()
        {

        }

        /// <summary>参数校验</summary>
        protected virtual bool ValidateAll()
        {
            // This action is passed to ValidateObj for the order and removes the error entry for
            // SecurityCode.
            Action<PledgeRepoOrder> action = (PledgeRepoOrder x) =>
            {
                x.RemoveError(nameof(x.SecurityCode), "");
            };

            // All three checks run before they are combined, so the order, its loan and its bonds
            // can each record their errors.
            var rs1 = ValidateHelper.ValidateObj(NewCreateOrder, action);
            var rs2 = ValidateHelper.ValidateObj(NewCreateOrder.OrderLoan);

            // All stops at the first bond that fails, and an empty list passes. The list and
            // OrderLoan must be non-null, which InitPledgeRepoOrder ensures.
            var rs3 = NewCreateOrder.OrderMortagageInfoList.All(x => ValidateHelper.ValidateObj(x));

            return rs1 && rs2 && rs3;
        }
        #endregion Command

        #region INotifyPropertyChanged
        /// <summary>
        /// Null in this base class; derived forms may override it to return element ids.
        /// </summary>
        public virtual List<int> EnableElements
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Passed into CompPledgeBondsParameter to set whether the pledged-bonds panel can be
        /// edited; true here.
        /// </summary>
        public virtual bool IsPledgeBondsEnale
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Shows the risk-control dialog with OpenCancel buttons and returns the button the user
        /// chose, so a caller can stop a submission on Cancel.
        /// </summary>
        protected Results ShowRiskInfo()
        {
            //提交前弹出风险试算
            Window window = Window.GetWindow(_form);
            ZalrirenDialog dlg = new ZalrirenDialog
            {
                Owner = window,//主界面为弹出框的父窗口，相对于父界面始终固定
                Title = "风控信息",
                Buttons = Buttons.OpenCancel,
                MaxWidth = 960,
                MaxHeight = 490,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true
            };

            CompRiskTrialList userControl = new CompRiskTrialList();
            userControl.InitDataContext(LoggerContext, RiskViewBusinessType.风控信息);
            dlg.Content = userControl;
            dlg.ShowDialog();
            return dlg.Result;
        }

        /// <summary>
        /// Converts upload results into attachment rows and puts them ahead of the existing ones.
        /// Attachments must already be non-null.
        /// </summary>
        private void AddRangeAttachmentsView(List<UploadAttachmentRspItem> uploadList)
        {
            // Null or empty input leaves Attachments untouched and raises no notification.
            if (uploadList == null || uploadList.Count == 0)
            {
                return;
            }

            var attachmentList = new List<AttachmentRspItem>();
            uploadList.ForEach(item =>
            {
                var attachment = new AttachmentRspItem();
                // The uploader's name is taken from the current app context, not from the upload
                // response.
                attachment.CreateUserName = ComponentsContextFactory.Inst.GetContext().AppContext?.UserName;
                int createUser = 0;
                // A createUser that is not a number becomes 0.
                int.TryParse(item.createUser, out createUser);
                attachment.CreateUser = createUser;
                attachment.CreateUtime = item.createUtime.ToString("yyyy-MM-dd HH:mm:ss");
                attachment.FileId = item.fileId;
                attachment.FileStoreName = item.fileStoreName;
                attachment.FileClassifyNo = item.fileType;
                attachment.FileOriginName = item.fileOriginName;
                attachmentList.Add(attachment);
            });

            // New rows come first, then the existing ones, and a new collection is assigned so
            // bindings are notified.
            attachmentList.AddRange(Attachments.ToList());
            Attachments = attachmentList.ToObservableCollection();
        }

        /// <summary>
        /// Entry point for building the form's order: BuilderOrder, then the NewCreateOrder setter,
        /// then completion by InitPledgeRepoOrder(obj).
        /// </summary>
        protected virtual PledgeRepoOrder InitPledgeRepoOrder()
        {
            NewCreateOrder = BuilderOrder();
            InitPledgeRepoOrder(NewCreateOrder);
            return NewCreateOrder;
        }

        /// <summary>
        /// Fills in a missing OrderLoan or bond list, loads the panel and attachments, subscribes
        /// change handlers, and then applies defaults.
        /// </summary>
        protected void InitPledgeRepoOrder(PledgeRepoOrder obj)
        {
            // A null order is replaced by a new instance for the rest of this method only.
            if (obj == null)
            {
                LoggerContext.DefaultLogger.Debug($"初始化订单失败，使用空对象");
                obj = (PledgeRepoOrder)typeof(PledgeRepoOrder).New();
            }
            // Set here because the handler wiring below and ValidateAll both use OrderLoan.
            if (obj.OrderLoan == null)
            {
                LoggerContext.DefaultLogger.Debug($"使用PledgeRepoInfo空对象");
                obj.OrderLoan = (PledgeRepoInfo)typeof(PledgeRepoInfo).New();
            }

            // An empty list lets ValidateAll and the panel iterate without a null check.
            if (obj.OrderMortagageInfoList == null)
            {
                obj.OrderMortagageInfoList = new List<PledgeBond>();
            }

            //填充质押券列表数据
            if (_pledgeBondsPanel != null)
            {
                var pledgeBondsParameter = new CompPledgeBondsParameter(obj, IsPledgeBondsEnale);
                // Dispatcher.Invoke runs the panel setup on the panel's own thread and waits for
                // it, so this method can be called from another thread.
                _pledgeBondsPanel.Dispatcher.Invoke(() =>
                {
                    _pledgeBondsPanel.InitDataContext(_dataCenterContext, LoggerContext, pledgeBondsParameter);
                });
            }

            //上传附件
            if (obj.AttachInfoList == null || !obj.AttachInfoList.Any())
            {
                // The attachment list always gets a new collection, which replaces any files from
                // a previous order.
                Attachments = new ObservableCollection<AttachmentRspItem>();
            }
            else
            {
                Attachments = new ObservableCollection<AttachmentRspItem>(obj.AttachInfoList);
            }

            // Removing the handler before adding it keeps one subscription when the same order is
            // initialised again.
            obj.PropertyChanged -= NewObjPropertyChanged;
            obj.PropertyChanged += NewObjPropertyChanged;
            obj.OrderLoan.PropertyChanged -= NewObjPropertyChanged;
            obj.OrderLoan.PropertyChanged += NewObjPropertyChanged;

            // Defaults are set after the handlers are attached, so their property changes go
            // through the calculator and host events.
            SetDefaultValue(obj);

            ClearFlag();
        }

        protected List<string> GetLocalDataRemarks()
        {
            // Returns this menu's cached remarks, newest first by UpdateTime.
            return _dataCenterContext.AppUserLocalDataService
                .QueryTable<RemarkCacheTable>(x => x.MenuId == _compPledgeRepoOrderParameter.MenuId)
                .OrderByDescending(p => p.UpdateTime)
                .Select(p => p.ParamValue)
                .ToList();
        }

        protected bool InsertLocalDataRemark(string remarkInfo)
        {
            // Duplicates are found by comparing trimmed text, so " abc " matches "abc", but the
            // value is stored untrimmed.
            var table = _dataCenterContext.AppUserLocalDataService.QueryTable<RemarkCacheTable>(x => x.MenuId == _compPledgeRepoOrderParameter.MenuId && x.ParamValue.Trim() == remarkInfo.Trim()).FirstOrDefault();
            int result = 0;
            if (table == null)
            {
                result = _dataCenterContext.AppUserLocalDataService.InsertTable<RemarkCacheTable>(new RemarkCacheTable()
                {
                    MenuId = _compPledgeRepoOrderParameter.MenuId,
                    ParamName = "defaultRemark",
                    ParamValue = remarkInfo,
                    UpdateTime = DateTime.Now,
                    Remark = "",
                });
            }
            // False both when the remark already exists and when the insert adds no row.
            return result > 0;
        }

        /// <summary>
        /// Inserts one row for every call, with no duplicate check, unlike InsertLocalDataRemark.
        /// </summary>
        protected bool InsertLocalDataPortfolioId(int portfolioId)
        {
            int result = _dataCenterContext.AppUserLocalDataService.InsertTable<PortfolioCacheTable>(new PortfolioCacheTable()
            {
                MenuId = _compPledgeRepoOrderParameter.MenuId,
                ParamName = "defaultPortfolioId",
                ParamValue = portfolioId.ToString(),
                UpdateTime = DateTime.Now,
                Remark = "",
            });

            // True only when exactly one row was inserted.
            return result == 1;
        }

        /// <summary>
        /// Shared by the order and its OrderLoan, so a change to either one drives the host events
        /// and the recalculation.
        /// </summary>
        protected void NewObjPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler is detached while it runs, so any property the calculator sets on the
            // order does not call this handler again.
            NewCreateOrder.PropertyChanged -= NewObjPropertyChanged;
            NewCreateOrder.OrderLoan.PropertyChanged -= NewObjPropertyChanged;
            // The host is told the portfolio and the bond chosen, as the bond order form does.
            switch (e.PropertyName)
            {
                // PortfolioId is raised as a nullable value; null passes through to the listener.
                case nameof(PledgeRepoOrder.PortfolioId):
                    OnChoosePortfolio?.Invoke(NewCreateOrder.PortfolioId);
                    break;
                // A null or empty bond list raises OnChooseBond with a null code and market 0.
                case nameof(PledgeRepoOrder.OrderMortagageInfoList):
                    var bond = NewCreateOrder.OrderMortagageInfoList?.FirstOrDefault();
                    OnChooseBond?.Invoke(bond?.SecurityCode, bond?.MarketNo ?? 0);
                    break;
            }
            // The changed property name tells the calculator which change to react to.
            _calculator.Calculate(NewCreateOrder, e.PropertyName);
            // Re-attached after the calculation; if Calculate throws, the handlers stay detached.
            NewCreateOrder.PropertyChanged += NewObjPropertyChanged;
            NewCreateOrder.OrderLoan.PropertyChanged += NewObjPropertyChanged;
        }

        protected void ClearFlag()
        {

        }

        /// <summary>
        /// Backs the attachment grid. It is replaced as a whole on each change, not edited in
        /// place, so the setter's notification fires.
        /// </summary>
        private ObservableCollection<AttachmentRspItem> _attachments;

        /// <summary>
        /// 上传附件
        /// </summary>
        public ObservableCollection<AttachmentRspItem> Attachments
        {
            get => _attachments;
            set
            {
                if (_attachments != value)
                {
                    _attachments = value;
                    OnPropertyChanged(nameof(Attachments));
                }
            }
        }

        /// <summary>
        /// Returns at once when there is no order. Otherwise the completion callback replaces
        /// Attachments with a new collection built from a local list.
        /// </summary>
        private void SearchAttachments()
        {
            if (NewCreateOrder == null)
            {
                return;
            }

            var attachmentList = new List<AttachmentRspItem>();

            // The work step is empty, so only the completion callback changes state.
            LoadingViewModelEx.BusyAndAsyncExecute(this, -1, () =>
            {
            }, () =>
            {
                Attachments = new ObservableCollection<AttachmentRspItem>(attachmentList);
            });
        }
        #endregion INotifyPropertyChanged

    }
}
