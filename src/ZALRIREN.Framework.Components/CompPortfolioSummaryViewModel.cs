/*
 * Loads the combination list from a worksheet in a workbook under the application's
 * Resource\Config folder when the view model is built, then selects the first entry. Changing
 * SelectedComb raises PropertyChanged, recomputes AddBtnEnabled and invokes SelectedCombChanged
 * with the view as sender, so the view has to be stored before loading. AddPortfolioCommand only
 * sets NewPortfolicoTradeInfView to true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    public class CompPortfolioSummaryViewModel : FCQueryViewModel
    {
        private ICompQuoteList _view;
        /// <summary>
        /// A public delegate field rather than an event. It is null during construction, which is
        /// why the setter invokes it through ?. and why the initial selection reaches no handler.
        /// </summary>
        public SelectedCombChangedEventHandler SelectedCombChanged;
        private IDataCenterContext _dataCenterContext;
        private readonly ICoreContext _coreContext;


        private ObservableCollection<Combination> _combList;
        public ObservableCollection<Combination> CombList
        {
            get { return _combList; }
            set
            {
                if (_combList != value)
                {
                    this._combList = value;
                    this.OnPropertyChanged("CombList");
                }
            }
        }

        private Combination selectedComb;
        public Combination SelectedComb
        {
            get { return selectedComb; }
            set
            {
                if (selectedComb != value)
                {
                    this.selectedComb = value;
                    this.OnPropertyChanged("SelectedComb");

                    // Adding is enabled only while nothing is selected. With an empty list the
                    // first assignment is null to null, so the setter body is skipped and
                    // AddBtnEnabled stays at its default false.
                    this.AddBtnEnabled = this.selectedComb == null;

                    SelectedCombChanged?.Invoke( _view, new SelectedCombChangedEventArgs(this.SelectedComb));
                }
            }
        }



        private bool addBtnEnabled;
        public bool AddBtnEnabled
        {
            get { return addBtnEnabled; }
            set
            {
                if (addBtnEnabled != value)
                {
                    this.addBtnEnabled = value;
                    this.OnPropertyChanged("AddBtnEnabled");
                }
            }
        }

        #region 创建新组合

        private ICommand _addPortfolioCommand;
        public ICommand AddPortfolioCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance.
                return _addPortfolioCommand ?? (_addPortfolioCommand = new RelayCommand(() =>
                 {
                     // Only ever set to true in this class. A second execution raises no
                     // notification, because the setter ignores equal values.
                     this.NewPortfolicoTradeInfView = true;

                 }));
            }
        }

        private bool _newPortfolicoTradeInfView;
        public bool NewPortfolicoTradeInfView
        {
            get { return _newPortfolicoTradeInfView; }
            set
            {
                if (_newPortfolicoTradeInfView != value)
                {
                    _newPortfolicoTradeInfView = value;
                    this.OnPropertyChanged("NewPortfolicoTradeInfView");
                }
            }
        }
        #endregion


        private BondSummary selectedBond;

        public BondSummary SelectedBond
        {
            get { return selectedBond; }
            set
            {
                if (selectedBond != value)
                {
                    selectedBond = value;
                    this.OnPropertyChanged("SelectedBond");
                }
            }
        }

        public CompPortfolioSummaryViewModel(ICompQuoteList view, IDataCenterContext dataCenterContext, ICoreContext coreContext, ILoggerContext loggerContext) : base(loggerContext)
        {
            // Assigned before InitPortfolios because the SelectedComb setter passes _view as the
            // sender.
            _view = view;
            _dataCenterContext = dataCenterContext;
            _coreContext = coreContext;
            InitPortfolios();
        }

        private void InitPortfolios()
        {
            List<Combination> list = ReadCombinationFromExcel();
            this.CombList = new ObservableCollection<Combination>(list);
            this.SelectedComb = this.CombList.FirstOrDefault();
        }

        private List<Combination> ReadCombinationFromExcel()
        {
            List<Combination> result = new List<Combination>();
           
            DataTable table;
            // Application base directory plus Resource\Config\; the workbook name is combined onto
            // it next.
            string path = Path.Combine( AppDomain.CurrentDomain.SetupInformation.ApplicationBase , @"Resource\Config\");
            var str =  ExcelFileOperate.ExcelOrCsvToDataTable(out table, Path.Combine( path ,"组合交易数据.xlsx"), "组合列表数据",false);
            // A failed read or a missing table yields an empty list, so construction still
            // succeeds, with no selection.
            if (table == null  || str == false)
            {
                return result;
            }
            foreach (DataRow item in table.Rows)
            {
                Combination combination = new Combination();

                // Field<string> returns null for DBNull cells but throws ArgumentException if a
                // column header is missing, so every listed header must exist in the sheet. Dates
                // are kept as text.
                combination.CombCode = item.Field<string>("组合编号");
                combination.CombName = item.Field<string>("组合名称");
                combination.CombType = item.Field<string>("组合类型");
                combination.Status = item.Field<string>("状态");
                combination.Remark = item.Field<string>("备注");
                combination.BeginDate = item.Field<string>("开始日期");
                combination.EndDate = item.Field<string>("结束日期");

                result.Add(combination);
            }
            return result;
        }
     
       

        /// <summary>
        /// These overrides return constants, so the query settings never depend on any state of
        /// this view model.
        /// </summary>
        protected override bool IsNormalEmptyQuery
        {
            get { return true; }
        }

        protected override bool IsAdvancedEmptyQuery
        {
            get { return false; }
        }

        protected override bool canQueryExecute()
        {
            return true;
        }

        protected override void OnQueryCommand()
        {
        }

        protected override void OnResetQueryInfoCommand()
        {

        }

    }
}
