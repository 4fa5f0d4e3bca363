/*
 * Backs a dialog listing compliance and risk check results, which are loaded from a JSON file
 * beside the application at construction. The business type passed in decides both the confirm
 * button's caption and what confirming does. For 风险试算, confirming only closes the window; for
 * 风控信息, it also reports OK to a hosting ZalrirenDialog. Cancel always closes the window without a
 * result. Both commands find the window through Window.GetWindow on the view, so the view has to
 * be hosted in a window.
 */
using DevExpress.Mvvm.Native;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using System;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 合规风控检查结果弹窗model
    /// </summary>
    public class CompRiskTrialListViewModel : FCViewModelBase
    {
        /// <summary>
        /// The view whose host window both commands close.
        /// </summary>
        private CompRiskTrialList _view;
        private ObservableCollection<RiskInfo> _riskTrials;
        private IDataCenterContext _dataCenterContext;
        private ILoggerContext _loggerContext;
        /// <summary>
        /// Selects the confirm behavior in OnConfirmCommand; the constructor sets it through
        /// BusinessType, so a later change also alters what confirming does.
        /// </summary>
        private RiskViewBusinessType _riskViewBusinessType;
        public RiskViewBusinessType BusinessType
        {
            get => _riskViewBusinessType;
            set
            {
                if (_riskViewBusinessType != value)
                {
                    _riskViewBusinessType = value;
                    OnPropertyChanged(nameof(BusinessType));
                }
            }
        }
        public ObservableCollection<RiskInfo> RiskTrials 
        {
                get => _riskTrials;
                set
                {
                    if (_riskTrials != value)
                    {
                        _riskTrials = value;
                        OnPropertyChanged(nameof(RiskTrials));
                    }
                }
        }
        /// <summary>
        /// This caption is kept when the business type is neither of the two handled cases.
        /// </summary>
        private string _confirmButtonName = "确定";
        public string ConfirmButtonName
        {
            get => _confirmButtonName;
            set
            {
                if (_confirmButtonName != value)
                {
                    _confirmButtonName = value;
                    OnPropertyChanged(nameof(ConfirmButtonName));
                }
            }
        }
        public CompRiskTrialListViewModel(CompRiskTrialList view, ILoggerContext loggerContext,RiskViewBusinessType riskViewBusinessType) : base(loggerContext)
        {
            // Runs first, so a missing data file throws FileNotFoundException and the view model
            // is never built.
            InitRiskTrialList();
            BusinessType = riskViewBusinessType;
            _view = view;
            switch (riskViewBusinessType)
            {
                case RiskViewBusinessType.风险试算:
                    ConfirmButtonName = "关闭";
                    break;
                case RiskViewBusinessType.风控信息:
                    ConfirmButtonName = "强制提交";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 读取配置文件中的试算数据
        /// </summary>
        private void InitRiskTrialList()
        {
            // The path is resolved against the application base directory, not the working
            // directory, so the file must sit under Resource\Config beside the application.
            string path = Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, @"Resource\Config\RiskTrialList.json");
            if (!File.Exists(path))
                throw new FileNotFoundException($"初始数据文件 { path } 丢失");
            var d = JsonUtil.DeserializeByNsj<List<RiskInfo>>(File.ReadAllText(path));

            RiskTrials = d.ToObservableCollection();
        }

        #region Command
        private ICommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                // Created on first access and then reused, so bindings always get the same command
                // instance.
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand));
            }
        }
        private void OnCancelCommand()
        {
            // Closes the host window without setting a dialog result, so a caller of a
            // ZalrirenDialog sees cancel rather than OK.
            Window.GetWindow(_view).Close();
        }

        private ICommand _confirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(OnConfirmCommand));
            }
        }
        private void OnConfirmCommand()
        {
            // Reads the field directly; any business type other than the two handled here does
            // nothing and leaves the window open.
            switch (_riskViewBusinessType)
            {
                case RiskViewBusinessType.风险试算:
                    // Closes without setting a result, so the caller sees the same outcome as
                    // cancel.
                    Window.GetWindow(_view).Close();
                    break;
                case RiskViewBusinessType.风控信息:
                    Window window = Window.GetWindow(_view);
                    // The result is set only when the host window is a ZalrirenDialog; any other
                    // window is still closed, but no result is reported.
                    if (window is ZalrirenDialog dialog)
                        dialog.Result = Results.OK;
                    window.Close();
                    break;
                default:
                    break;
            }
        }

        #endregion
    }

}
