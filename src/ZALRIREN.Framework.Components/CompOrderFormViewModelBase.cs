using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 现券买卖新建编辑界面ViewModel
    /// </summary>
    public abstract class CompOrderFormViewModelBase : FCViewModelBase, ICompCreateOrderOutFunction
    {
        protected CompCreateOrder _view;

        /// <summary>
        /// The form control: the bond order form, or that of another kind built on this one; the
        /// dialogs are owned by its window.
        /// </summary>
        protected readonly Control _form;
        protected CompCreateOrModifyOrderParameter _compCreateOrModifyOrderParameter;
        protected readonly IDataCenterContext _dataCenterContext;

        private BondOrderCalculator _calculator;

        #region Command

        private ICommand _riskTrialCommand;

        private ICommand _customParameterCommand;

        private ICommand _cancelCommand;

        private ICommand _saveDraftCommand;
        private ICommand _openFileUploaderDlgCommand;

        private ICommand _resetCommand;

        private ICommand _commitCommand;

        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        public CompOrderFormViewModelBase(Control view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter para)
            : base(loggerContext)
        {
            // _form always holds the control. _view is null unless the control is a
            // CompCreateOrder, and the base OnCancelCommand reads _view.
            _form = view;
            _view = view as CompCreateOrder;
            _compCreateOrModifyOrderParameter = para;
            _dataCenterContext = dataCenterContext;
            // One calculator per view model, used for every recalculation of its orders.
            _calculator = new BondOrderCalculator(_dataCenterContext.FormulaService);
            CustomParameter = (CompCustomParameterModel)typeof(CompCustomParameterModel).New();
        }

        public event Action<int?> OnChoosePortfolio;

        public event Action<string, int> OnChooseBond;

        protected abstract BondOrder BuilderOrder();

        protected abstract void SetDefaultValue(BondOrder bondOrder);

        /// <summary>
        /// Starts with an empty detail so bindings on BondInfo have an object before InitBondOrder
        /// runs.
        /// </summary>
        private BondOrder _newCreateOrder = new BondOrder
        {
            BondInfo = new BondInfo(),
        };

        /// <summary>
        /// 待创建现券订单数据
        /// </summary>
        public BondOrder NewCreateOrder
        {
            get => _newCreateOrder;
            set
            {
                if (_newCreateOrder != value)
                {
                    _newCreateOrder = value;
                    OnPropertyChanged(nameof(NewCreateOrder));
                }
            }
        }

        private CompCustomParameterModel _customParameter;

        /// <summary>
        /// 自定义参数：新订单的默认清算速度等
        /// </summary>
        public CompCustomParameterModel CustomParameter
        {
            get => _customParameter;
            set
            {
                if (_customParameter != value)
                {
                    _customParameter = value;
                    OnPropertyChanged(nameof(CustomParameter));
                }
            }
        }

        private ObservableCollection<AttachmentRspItem> _attachments;

        /// <summary>
        /// 附件：随订单提交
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
        /// 可操作的交易要素（ElementEnum）；null 为全部可操作
        /// </summary>
        public virtual List<int> EnableElements
        {
            get
            {
                return null;
            }
        }

        protected void OpenPropertyChangedRealValidate(BondOrder bondOrder)
        {
            bondOrder?.ModifyValidateAfterPropertyChanged(true);
            bondOrder?.BondInfo?.ModifyValidateAfterPropertyChanged(true);
        }

        #region Command

        /// <summary>
        /// 风险试算
        /// </summary>
        public ICommand RiskTrialCommand => _riskTrialCommand ?? (_riskTrialCommand = new RelayCommand(OnRiskTrialCommand));

        private void OnRiskTrialCommand()
        {
            ShowRiskDialog("风险试算", RiskViewBusinessType.风险试算);
        }

        /// <summary>
        /// 自定义参数：确定后用于此后新建的订单
        /// </summary>
        public ICommand CustomParameterCommand => _customParameterCommand ?? (_customParameterCommand = new RelayCommand(OnCustomParameterCommand));

        private void OnCustomParameterCommand()
        {
            var dialog = new CompCustomParameter
            {
                Owner = Window.GetWindow(_form),
                Title = "自定义参数",
                Buttons = Buttons.OKCancel,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true
            };
            var viewModel = new CompCustomParameterViewModel(dialog);
            // The dialog opens on the parameters in use and changes its own copy of them.
            viewModel.CustomParameter.CopyFrom(CustomParameter);
            dialog.DataContext = viewModel;
            dialog.ShowDialog();
            // Only OK adopts the dialog's copy. Any other result leaves the parameters in use
            // unchanged.
            if (dialog.Result == Results.OK)
            {
                CustomParameter = viewModel.CustomParameter;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand));

        /// <summary>
        /// Leaves the form through the host's cancel command.
        /// </summary>
        protected virtual void OnCancelCommand()
        {
            _view.CancelCommand?.Execute(null);
        }

        /// <summary>
        /// 上传附件: the uploader in a dialog; the files it uploaded join the order's attachments,
        /// and an order saved already has them linked on the server first.
        /// </summary>
        public ICommand OpenFileUploaderDlgCommand => _openFileUploaderDlgCommand ?? (_openFileUploaderDlgCommand = new RelayCommand(OnOpenFileUploaderDlgCommand));

        private void OnOpenFileUploaderDlgCommand()
        {
            var uploadDialog = new ZalrirenDialog
            {
                Title = "上传附件",
                Owner = Window.GetWindow(_form),
                Width = 480,
                Height = 400,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true,
                Buttons = Buttons.None,
            };
            var uploader = new ZalrirenMultiFileUploader();
            // Both events close the dialog, so ShowDialog returns once the uploader finishes or is
            // cancelled.
            uploader.Cancel += (sender, e) => uploadDialog.Close();
            uploader.Upload += (sender, e) => uploadDialog.Close();
            uploadDialog.Content = uploader;
            uploadDialog.ShowDialog();
            // Only an error_code of "0" counts as success. Any other code, or no result at all,
            // leaves nothing to attach.
            var uploaded = uploader.Result?.error_code == "0" ? uploader.Result.result : null;
            if (uploaded == null || uploaded.Count == 0)
            {
                // A null Result means the dialog closed without an upload, so no error is shown.
                if (uploader.Result != null)
                {
                    ZalrirenMessageBox.Show("上传文件失败：" + uploader.Result.error_info, "文件上传失败", Buttons.OK, Images.Error);
                }
                return;
            }
            // An order not yet saved has no id, so the files are only added to its list.
            if (NewCreateOrder.OrderId != null)
            {
                var rsp = _dataCenterContext.OrderService.CreateOrderAttach(new CreateOrderAttachReq
                {
                    OrderId = NewCreateOrder.OrderId,
                    AttachInfoCommandList = uploaded.ConvertAll(x => new AttachInfoCommandListItem { FileId = x.fileId, FileClassifyNo = x.fileType, FileOriginName = x.fileOriginName, FileSize = x.fileSize })
                });
                if (rsp?.error_code != "0")
                {
                    ZalrirenMessageBox.Show("关联附件失败：" + rsp?.error_info, "文件上传失败", Buttons.OK, Images.Error);
                    // Returns before the list is touched, so a failed link leaves the order's
                    // attachments unchanged.
                    return;
                }
            }
            var userName = ComponentsContextFactory.Inst.GetContext()?.AppContext?.UserName;
            // New uploads come first, ahead of the attachments already shown.
            NewCreateOrder.AttachInfoList = uploaded.ConvertAll(x => new AttachmentRspItem
            {
                FileId = x.fileId,
                FileStoreName = x.fileStoreName,
                FileClassifyNo = x.fileType,
                FileOriginName = x.fileOriginName,
                FileSize = (int)x.fileSize,
                CreateUserName = userName,
                CreateUtime = x.createUtime.ToString("yyyy-MM-dd HH:mm:ss")
            }).Concat(Attachments).ToList();
        }

        /// <summary>
        /// 保存草稿
        /// </summary>
        public ICommand SaveDraftCommand => _saveDraftCommand ?? (_saveDraftCommand = new RelayCommand(OnSaveDraftCommand));

        protected virtual void OnSaveDraftCommand()
        {
            if (ZalrirenMessageBox.Show("确认是否保存草稿？", "提示", Buttons.OKCancel, Images.Warning) == Results.OK)
            {
                // An empty attachment list leaves AttachInfoList as the order already had it.
                if (Attachments != null && Attachments.Any())
                {
                    NewCreateOrder.AttachInfoList = Attachments.ToList();
                }

                LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1,
                    p => p.OrderService.CreateBondOrderDraft(NewCreateOrder),
                    res =>
                    {
                        if (res.error_code == "0")
                        {
                            // A saved draft leaves the form with a fresh order.
                            ZalrirenToast.Show(null, "保存草稿成功", Images.Information, false, 3000);
                            LoadingViewModelEx.BusyAndAsyncExecute(this, -1, () => { NewCreateOrder = InitBondOrder(); }, ClearFlag);
                        }
                        else
                        {
                            // A failed save keeps the current order and its values in the form.
                            ZalrirenToast.Show(res.error_info, "保存草稿失败", Images.Error, false, 3000);
                        }
                    });
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        public ICommand ResetCommand => _resetCommand ?? (_resetCommand = new RelayCommand(OnResetCommand));

        private void OnResetCommand()
        {
            if (ZalrirenMessageBox.Show("是否重置？", "确认提示", Buttons.YesNo, Images.Question) == Results.Yes)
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
        protected bool ValidateAll()
        {
            // Both are validated before combining, so the errors of the order and of its detail
            // show at once.
            var rs1 = ValidateHelper.ValidateObj(NewCreateOrder);
            var rs2 = ValidateHelper.ValidateObj(NewCreateOrder.BondInfo);
            return rs1 && rs2;
        }

        #endregion Command

        /// <summary>
        /// Shown before a commit; the commit goes on only when the trader confirms it.
        /// </summary>
        protected Results ShowRiskInfo()
        {
            return ShowRiskDialog("风控信息", RiskViewBusinessType.风控信息);
        }

        private Results ShowRiskDialog(string title, RiskViewBusinessType businessType)
        {
            // Modal and owned by the form's window, so the form cannot be edited while it is open.
            ZalrirenDialog dlg = new ZalrirenDialog
            {
                Owner = Window.GetWindow(_form),
                Title = title,
                Buttons = Buttons.OpenCancel,
                MaxWidth = 960,
                MaxHeight = 490,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true
            };
            CompRiskTrialList userControl = new CompRiskTrialList();
            userControl.InitDataContext(LoggerContext, businessType);
            dlg.Content = userControl;
            dlg.ShowDialog();
            return dlg.Result;
        }

        /// <summary>
        /// Builds the order and makes it the form's order.
        /// </summary>
        protected BondOrder InitBondOrder()
        {
            // Set before the order is prepared, so a detail change handled meanwhile falls back to
            // this order as NewCreateOrder.
            NewCreateOrder = BuilderOrder();
            InitBondOrder(NewCreateOrder);
            return NewCreateOrder;
        }

        /// <summary>
        /// Gives the order a detail if it has none, shows its attachments, recalculates on its
        /// changes, fills its defaults and tells the host its portfolio.
        /// </summary>
        protected void InitBondOrder(BondOrder obj)
        {
            // A null order is replaced by an empty one, so the rest of the setup always has an
            // order and a detail.
            if (obj == null)
            {
                LoggerContext.DefaultLogger.Debug($"初始化订单失败，使用空对象");
                obj = (BondOrder)typeof(BondOrder).New();
            }
            if (obj.BondInfo == null)
            {
                obj.BondInfo = (BondInfo)typeof(BondInfo).New();
            }

            // A copy. Later edits to Attachments do not change AttachInfoList until a draft save
            // writes them back.
            Attachments = obj.AttachInfoList == null ? new ObservableCollection<AttachmentRspItem>() : new ObservableCollection<AttachmentRspItem>(obj.AttachInfoList);

            // Removed before added, so a second call on the same order subscribes once.
            obj.PropertyChanged -= NewObjPropertyChanged;
            obj.PropertyChanged += NewObjPropertyChanged;
            obj.BondInfo.PropertyChanged -= NewObjPropertyChanged;
            obj.BondInfo.PropertyChanged += NewObjPropertyChanged;

            // Defaults are written after the handlers are attached, so they are calculated like
            // edits.
            SetDefaultValue(obj);
            // Only the portfolio is reported here. The bond is reported when the order raises
            // SelectedBond or SecurityCode.
            OnChoosePortfolio?.Invoke(obj.PortfolioId);

            ClearFlag();
        }

        /// <summary>
        /// Prices the order from what it holds, through the pricing service.
        /// </summary>
        protected void CalculateByService(BondOrder bondOrder)
        {
            _calculator.Calculate(bondOrder);
        }

        protected bool InsertLocalDataRemark(string remarkInfo)
        {
            // One row per remark and menu; a remark kept already is not inserted again.
            var table = _dataCenterContext.AppUserLocalDataService.QueryTable<RemarkCacheTable>(x => x.MenuId == _compCreateOrModifyOrderParameter.MenuId && x.ParamValue.Trim() == remarkInfo.Trim()).FirstOrDefault();
            int result = 0;
            if (table == null)
            {
                result = _dataCenterContext.AppUserLocalDataService.InsertTable(new RemarkCacheTable()
                {
                    MenuId = _compCreateOrModifyOrderParameter.MenuId,
                    ParamName = "defaultRemark",
                    ParamValue = remarkInfo,
                    UpdateTime = DateTime.Now,
                    Remark = "",
                });
            }
            // A remark kept already leaves result at 0, so a duplicate returns false.
            return result > 0;
        }

        /// <summary>
        /// Each committed order adds a row; the newest is the next order's default portfolio.
        /// </summary>
        protected bool InsertLocalDataPortfolioId(int portfolioId)
        {
            int result = _dataCenterContext.AppUserLocalDataService.InsertTable(new PortfolioCacheTable()
            {
                MenuId = _compCreateOrModifyOrderParameter.MenuId,
                ParamName = "defaultPortfolioId",
                ParamValue = portfolioId.ToString(),
                UpdateTime = DateTime.Now,
                Remark = "",
            });
            // True only when exactly one row was inserted.
            return result == 1;
        }

        /// <summary>
        /// Handles a change of the order (the sender, or the form's order when the detail
        /// changed): tells the host the chosen bond or portfolio and recalculates, detached from
        /// the order meanwhile so the calculated values do not come back here.
        /// </summary>
        protected void NewObjPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A detail change comes from BondInfo rather than from a BondOrder, so it falls back
            // to NewCreateOrder. For that reason, attach this handler only to the form's current
            // order and its detail.
            var order = sender as BondOrder ?? NewCreateOrder;
            order.PropertyChanged -= NewObjPropertyChanged;
            order.BondInfo.PropertyChanged -= NewObjPropertyChanged;
            switch (e.PropertyName)
            {
                // A chosen bond is priced again; a loaded order, whose code is raised by hand,
                // keeps its figures.
                case nameof(BondOrder.SelectedBond):
                    OnChooseBond?.Invoke(order.SecurityCode, order.MarketNo ?? 0);
                    // Passed to the calculator as a SecurityCode change, not as SelectedBond.
                    _calculator.Calculate(order, nameof(BondOrder.SecurityCode));
                    break;
                case nameof(BondOrder.SecurityCode):
                    OnChooseBond?.Invoke(order.SecurityCode, order.MarketNo ?? 0);
                    break;
                case nameof(BondOrder.PortfolioId):
                    OnChoosePortfolio?.Invoke(order.PortfolioId);
                    break;
                // The attachment list shows what the order holds, after an upload or a removal.
                case nameof(BondOrder.AttachInfoList):
                    // A null list shows as empty instead of leaving the old attachments.
                    Attachments = new ObservableCollection<AttachmentRspItem>(order.AttachInfoList ?? new List<AttachmentRspItem>());
                    break;
                default:
                    // Every other property, of the order or of its detail, goes to the calculator
                    // by name.
                    _calculator.Calculate(order, e.PropertyName);
                    break;
            }
            // Reattached to both, matching the two removals above, so each change leaves one
            // subscription on each.
            order.PropertyChanged += NewObjPropertyChanged;
            order.BondInfo.PropertyChanged += NewObjPropertyChanged;
        }

        protected void ClearFlag()
        {
        }
    }
}
