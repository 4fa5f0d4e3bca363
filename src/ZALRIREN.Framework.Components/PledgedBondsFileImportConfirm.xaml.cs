/*
 * Shows the failed rows of a bond file import. The constructor copies only entries with hasError
 * into an observable list and builds a summary of the total and failing counts. It then makes
 * itself the DataContext so its XAML binds to Message and the list. A null input leaves the list
 * empty and Message null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 债券锁券文件导入
    /// </summary>
    public partial class PledgedBondsFileImportConfirm : UserControl
    {
        public PledgedBondsFileImportConfirm(List<PledgedBondsConfirmModel> pledgedBondsConfirmList)
        {
            InitializeComponent();
            if (pledgedBondsConfirmList!=null)
            {
                foreach (var confirmBond in pledgedBondsConfirmList)
                {
                    //只展示问题的数据
                    if (confirmBond.hasError)
                    {
                        PledgedBondsConfirmList.Add(confirmBond);
                    }
                }
                // e.g. 10 entries with 3 errors give the counts 10 and 3.
                Message = string.Format("批量导入{0}条，存在{1}条数据异常，如下：",pledgedBondsConfirmList.Count, PledgedBondsConfirmList.Count);
            }
            
            this.DataContext = this;
        }
        
        public string Message { get; set; }
        
        public ObservableCollection<PledgedBondsConfirmModel> PledgedBondsConfirmList { get; set; } = new ObservableCollection<PledgedBondsConfirmModel>();
    }
}
