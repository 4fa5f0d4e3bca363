/*
 * Keeps the editable list of pledged bonds for a pledge repo order, together with the face-value
 * and converted totals shown with it. A dictionary keyed by code and market mirrors the list,
 * which lets adding, importing and deleting detect and find duplicates. The list and the
 * dictionary must always be changed together. Bonds come in three ways: from a picked BondSummary,
 * from an Excel or CSV file, or through ImportSortedBonds. Each path that changes the list then
 * calls CalculateDataCommandHandle, which recomputes the totals and writes a copy of the list back
 * to the order. Dispose only empties the dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Configuration;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using System.Windows.Input;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Data;
using ZALRIREN.Framework.Components;

namespace ZALRIREN.Framework.Components
{
    public class PledgedBondsViewModel : FCViewModelBase, IDisposable
    {
        private readonly IDataCenterContext _dataCenterContext;
        private UserControl _view;
        private CompPledgeBondsParameter _parameter;
        /// <summary>
        /// Holds the parameter's order by reference, so the write-back in
        /// CalculateDataCommandHandle reaches the caller's order object.
        /// </summary>
        private Order _order;

        private BondSummary _selectedBond;
        public BondSummary SelectedBond
        {
            get { return _selectedBond; }
            set
            {
                if (_selectedBond != value)
                {
                    _selectedBond = value;
                    OnPropertyChanged("SelectedBond");
                }
            }
        }

        private PledgeBond _focusedBond;
        public PledgeBond FocusedBond
        {
            get { return _focusedBond; }
            set
            {
                if (_focusedBond != value)
                {
                    _focusedBond = value;
                    OnPropertyChanged("FocusedBond");
                }
            }
        }

        private ObservableCollection<PledgeBond> _pledgedBondsList;
        public ObservableCollection<PledgeBond> PledgedBondsList
        {
            get { return _pledgedBondsList; }
            set
            {
                if (_pledgedBondsList != value)
                {
                    _pledgedBondsList = value;
                    OnPropertyChanged("PledgedBondsList");
                }
            }
        }

        private decimal _faceBalanceSum;
        /// <summary>
        /// 券面总额
        /// </summary>
        public decimal ParvalueTotalSum
        {
            get { return _faceBalanceSum; }
            set
            {
                if (_faceBalanceSum != value)
                {
                    _faceBalanceSum = value;

                    OnPropertyChanged("ParvalueTotalSum");
                }
            }
        }

        private decimal _dealBalanceSum;
        /// <summary>
        /// 折算总额
        /// </summary>
        public decimal DealBalanceSum
        {
            get { return _dealBalanceSum; }
            set
            {
                if (_dealBalanceSum != value)
                {
                    _dealBalanceSum = value;
                    OnPropertyChanged("DealBalanceSum");
                }
            }
        }
        public ICommand AddPledgedBondCommand { get; } 

        public ICommand PledgedBondsFileImportCommand { get; } 

        public ICommand DeletePledgedBondCommand { get; } 

        public ICommand CalculateDataCommand { get; } 

        public ICommand SortBondsCommand { get; }

        /// <summary>
        /// 质押券字典集合
        /// </summary>
        private readonly ConcurrentDictionary<string, PledgeBond> _pledgedBondsDictionary = new ConcurrentDictionary<string, PledgeBond>();

        /// <summary>
        /// If the parameter's order is a PledgeRepoOrder, the parameter sets whether the view is
        /// enabled, and the list starts from that order's bonds. Otherwise the list starts empty
        /// and the view's enabled state is left alone. This includes a null parameter.
        /// </summary>
        public PledgedBondsViewModel(UserControl view
            , IDataCenterContext dataCenterContext
            , ILoggerContext loggerContext
            , CompPledgeBondsParameter para
            ) : base(loggerContext)
        {
            _view = view;
            _dataCenterContext = dataCenterContext;
            _parameter = para;
            //为了效率，不进行order复制
            _order = para?.Order;

            var order = _order as PledgeRepoOrder;
            if (order != null)
            {
                // 设置是否可编辑
                _view.IsEnabled = para.IsPledgeBondsEnable;

                // The new ObservableCollection copies the order's items. Rows added here therefore
                // do not reach the order's list until CalculateDataCommandHandle assigns it back.
                PledgedBondsList = new ObservableCollection<PledgeBond>(order.OrderMortagageInfoList);
                foreach (var bond in PledgedBondsList)
                {
                    // Every key in this class has the form code, underscore, market short; for
                    // example, code 123 on market SH gives 123_SH. If the order holds the same key
                    // twice, both rows stay in the list, but only the first one goes into the
                    // dictionary.
                    var key = string.Concat(bond.SecurityCode, "_", bond.MarketShort);
                    if (!_pledgedBondsDictionary.ContainsKey(key))
                    {
                        _pledgedBondsDictionary.TryAdd(key, bond);
                    }
                }
            }
            else
            {
                PledgedBondsList = new ObservableCollection<PledgeBond>();
            }

            AddPledgedBondCommand = new RelayCommand(AddPledgedBondCommandHandle);
            PledgedBondsFileImportCommand = new RelayCommand(PledgedBondsFileImportCommandHandle);
            DeletePledgedBondCommand = new RelayCommand<BondSummary>(DeletePledgedBondCommandHandle);
            CalculateDataCommand = new RelayCommand(CalculateDataCommandHandle);
            SortBondsCommand = new RelayCommand(SortBondsCommandHandle);
        }

        /// <summary>
        /// Release the cache
        /// </summary>
        public void Dispose()
        {
            // Only the dictionary is emptied; PledgedBondsList and the order keep their rows.
            _pledgedBondsDictionary.Clear();
        }

        /// <summary>
        /// 导入客户指定排券结果
        /// </summary>
        public void ImportSortedBonds(List<PledgeBond> bonds)
        {
            // A key that is already present updates the existing row through CopyFrom, so that row
            // keeps its object and its place in the list. A new key is appended to both the list
            // and the dictionary.
            foreach (var bond in bonds)
            {
                var key = string.Concat(bond.SecurityCode, "_", bond.MarketShort);
                if (_pledgedBondsDictionary.ContainsKey(key))
                {
                    // The existing row, found by the key's code and MarketShort, takes the incoming
                    // bond's values and stays the dictionary's entry.
                    var existsBond = PledgedBondsList.FirstOrDefault(x => x.SecurityCode == bond.SecurityCode && x.MarketShort == bond.MarketShort);
                    existsBond.CopyFrom(bond);
                }
                else
                {
                    PledgedBondsList.Add(bond);
                    _pledgedBondsDictionary[key] = bond;
                }
            }
            // Totals are recomputed once, after all incoming bonds are handled.
            CalculateDataCommandHandle();
        }

        /// <summary>
        /// 加载pledge债券列表
        /// </summary>
        private void AddPledgedBondCommandHandle()
        {
            // Without a picked bond nothing happens, and a bond whose key is already present is
            // ignored without any message.
            if (SelectedBond == null) return;

            var selectedBondKey = string.Concat(SelectedBond.SecurityCode, "_", SelectedBond.MarketShort);
            if (!_pledgedBondsDictionary.ContainsKey(selectedBondKey))
            {
                var newBond = new PledgeBond(SelectedBond);
                _pledgedBondsDictionary.TryAdd(selectedBondKey, newBond);
                PledgedBondsList.Add(newBond);

                // FocusedBond still points at the previously focused row at this point. This call
                // therefore rounds that row's DealBalance, not the new row's.
                CalculateDataCommandHandle();

                //reset
                SelectedBond = null;
                // Moving the focus to the new row makes the next recalculation update the new
                // row's DealBalance.
                FocusedBond = newBond;
            }
        }

        /// <summary>
        /// 债券批量导入
        /// </summary>
        private void PledgedBondsFileImportCommandHandle()
        {

            // The chosen file is read into a single DataTable. A false result from the reader is
            // reported as a file that could not be opened, and the totals are left unchanged.
            var fileDialog = new System.Windows.Forms.OpenFileDialog
            {
                Filter = "xlsx(*.xlsx)|*.xlsx|xls(*.xls)|*.xls|csv(*.csv)|*.csv"
            };

            if (System.Windows.Forms.DialogResult.OK == fileDialog.ShowDialog())
            {
                //这里用datatable不用dataset的逻辑是，可能存在多个sheet，但是暂时只有一个的情况，看下后续需要再看，dll中有方法可以用
                if (ExcelFileOperate.ExcelOrCsvToDataTable(out DataTable dt, fileDialog.FileName))
                {
                    //接着判断内容是否符合要求
                    if (InitDataByDataTable(dt, out var resultList, out string message))
                    {
                        // On success the good rows are already in PledgedBondsList. The dialog
                        // only lists every row's outcome, including duplicates and format errors,
                        // and the totals are recomputed after it closes.
                        var owner = Window.GetWindow(_view);
                        new ZalrirenDialog
                        {
                            Buttons = Buttons.OK,
                            Title = "提示",
                            Owner = owner,
                            Content = new PledgedBondsFileImportConfirm(resultList),
                            MinWidth = 600,
                            MinHeight = 400,
                            WindowStartupLocation = WindowStartupLocation.CenterScreen,
                            ShowMask = true
                        }.ShowDialog();
                        CalculateDataCommandHandle();
                    }
                    else
                    {
                        ZalrirenMessageBox.Show($"数据批量导入失败！{message}", "提示", Buttons.OK, Images.Error);
                        // Rows read before the failing one stay in the list, so totals follow them.
                        CalculateDataCommandHandle();
                    }
                }
                else
                {
                    ZalrirenMessageBox.Show("文件打开失败！请检查文件是否被占用", "提示", Buttons.OK, Images.Error);
                }
            }
        }

        /// <summary>
        /// 删除券
        /// </summary>
        private void DeletePledgedBondCommandHandle(BondSummary bond)
        {
            // A null bond is ignored. The key comes from the summary's code and market: the
            // dictionary yields the stored row, and that same object is then removed from the
            // list.
            if (bond == null) { return; }
            var key = string.Concat(bond.SecurityCode, "_", bond.MarketShort);
            // If the key is missing, nothing changes and the totals are not recomputed.
            if (_pledgedBondsDictionary.TryRemove(key, out var existsBond))
            {
                PledgedBondsList.Remove(existsBond);
                CalculateDataCommandHandle();
            }
        }

        /// <summary>
        /// 计算券面总额 折算总额
        /// 精度处理
        /// </summary>
        private void CalculateDataCommandHandle()
        {
            // Only the focused row's DealBalance is recomputed, as ParvalueTotal × ConversionRate
            // rounded to two places; for example, 1000000 × 0.85 gives 850000.00. Math.Round
            // rounds half to even, so 0.125 becomes 0.12. Every other row keeps its stored
            // DealBalance.
            if (FocusedBond != null)
            {
                FocusedBond.DealBalance = Math.Round(FocusedBond.ParvalueTotal * FocusedBond.ConversionRate, 2);
            }

            // Both sums cover every row, and an empty list gives zero for each.
            ParvalueTotalSum = PledgedBondsList.Sum(P => P.ParvalueTotal);
            DealBalanceSum = PledgedBondsList.Sum(P => P.DealBalance);

            //重新赋值  这里直接赋值，不赋值给另外一个列表会导致委托质押其他涉及order.OrderMortagageInfoList的地方在order.code改变后找不到
            if (_order is PledgeRepoOrder order)
            {
                // ToList builds a new List on every call, so the order never shares the
                // ObservableCollection. Later edits reach the order only through another call
                // here.
                order.OrderMortagageInfoList = PledgedBondsList.ToList();
            }
        }

        /// <summary>
        /// 触发排券，打开排券web页面
        /// </summary>
        private void SortBondsCommandHandle()
        {
            // A trailing slash is added when the configured base lacks one, so a base ending in
            // app and one ending in app/ both lead to app/sys/#/stamp-row.
            var dataCenterBaseUrl = _dataCenterContext.ConfigurationProvider.GetConfig<WebApplicationConfig>().WebApplicationBaseUrl;
            var context = ComponentsContextFactory.Inst.GetContext().AppContext;
            if (!dataCenterBaseUrl.EndsWith("/")) dataCenterBaseUrl += "/";

            var locationUrl = dataCenterBaseUrl + "sys/#/stamp-row";
            var dialog = new ZalrirenDialog
            {
                Title = "排券",
                Buttons = Buttons.YesNo,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true
            };
            var webControl = new CommitSortBondsWeb(_dataCenterContext, LoggerContext, dialog, this);
            dialog.Content = new CcompWebBrowser(locationUrl, context, LoggerContext, webControl) { Width = 1440, Height = 720 };
            // ShowDialog is modal, so this method returns only after the sorting dialog closes.
            dialog.ShowDialog();

        }

        /// <summary>
        /// 初始化待确认的候选债券数据
        /// 主要用于证券代码格式是否正确、是否重复
        /// 将不重复的券添加至质押券列表
        /// </summary>
        private bool InitDataByDataTable(DataTable dataTable, out List<PledgedBondsConfirmModel> resultList, out string errorMessage)
        {
            resultList = new List<PledgedBondsConfirmModel>();
            errorMessage = string.Empty;
            // A null table counts as success with no rows, so the caller still shows an empty
            // confirmation dialog.
            if (dataTable == null)
            {
                return true;
            }
            try
            {
                // Every row goes into resultList, whether or not it has an error. Good rows are
                // added to the list and the dictionary straight away, so a later row in the same
                // file with the same key is marked as a duplicate.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    var data = new PledgedBondsConfirmModel();
                    // These four column headers must exist. A missing column throws, and the catch
                    // then returns false while the rows added so far stay in the list.
                    var security_code = dataRow.Field<string>("债券代码");
                    var security_name = dataRow.Field<string>("债券简称");
                    var parvalueTotalStr = dataRow.Field<string>("券面总额(万元)");
                    var conversionRateStr = dataRow.Field<string>("折算比例(%)");

                    data.SecurityCode = security_code;
                    data.SecurityName = security_name;

                    // A null code throws here and ends up in the catch. The code must contain
                    // exactly one dot: 123.SH gives code 123 on market SH, while 123 or 1.2.3 is
                    // marked as a format error.
                    var splitBondCodes = security_code.Split('.');
                    if (splitBondCodes != null && splitBondCodes.Length == 2)
                    {
                        var bondCode = splitBondCodes[0];
                        var market_short = splitBondCodes[1];
                        var key = string.Concat(bondCode, "_", market_short);
                        if (!_pledgedBondsDictionary.ContainsKey(key))
                        {
                            // The sheet gives face value in units of ten thousand and the rate in
                            // percent, so 50 and 85 give ParvalueTotal 500000 and ConversionRate
                            // 0.85. Text that does not parse becomes zero rather than an error.
                            var bond = new PledgeBond()
                            {
                                SecurityCode = bondCode,
                                SecurityName = security_name,
                                MarketShort = market_short,
                                ParvalueTotal = decimal.TryParse(parvalueTotalStr, out var val) ? val * 10000 : decimal.Zero,
                                ConversionRate = decimal.TryParse(conversionRateStr, out var val1) ? val1 / 100 : decimal.Zero
                            };
                            // Computed at import time, this row's DealBalance counts toward the
                            // total even if the row is never focused; for the example above it is
                            // 425000.00.
                            bond.DealBalance = Math.Round(bond.ParvalueTotal * bond.ConversionRate, 2);
                            _pledgedBondsDictionary.TryAdd(key, bond);
                            PledgedBondsList.Add(bond);
                        }
                        else
                        {
                            data.hasError = true;
                            data.ErrorMessage = "债券代码重复";
                        }
                    }
                    else
                    {
                        data.hasError = true;
                        data.ErrorMessage = "债券代码格式异常";
                    }
                    resultList.Add(data);
                }
                // True means every row was read, even if every row was marked with an error.
                return true;
            }
            catch (Exception ex)
            {
                // Only the message is kept, and the caller shows it and then recomputes the
                // totals.
                errorMessage = ex.Message;
                return false;
            }
        }
    }
}
