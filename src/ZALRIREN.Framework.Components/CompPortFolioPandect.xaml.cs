/*
 * Fills a portfolio overview panel with fixed sample data once it is built: the combo box gets two
 * portfolio code/name pairs and six text blocks get ready-formatted amounts and percentages.
 * InitializeComponent must run first so the named elements exist.
 */
#pragma warning disable CS0121
using ZALRIREN.Framework.BaseControls;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompPortFolioPandect.xaml 的交互逻辑
    /// </summary>
    public partial class CompPortFolioPandect : UserControl
    {
        public CompPortFolioPandect()
        {
            InitializeComponent();
            #region 演示数据给组合下拉框赋值
            Dictionary<string, string> portFolios = new Dictionary<string, string> { { "FC001", "信用-银行间公募债组合" }, { "FC601", "回购-质押券1-银行间组合" } };
            
            // ToList yields KeyValuePair items, so DisplayMemberPath "Value" shows the portfolio
            // name while each item still carries its code as Key.
            FolioComboBox.ItemsSource = portFolios.ToList();
            FolioComboBox.DisplayMemberPath = "Value";
            #endregion
            // These are literal strings; nothing computes them, and the two percentages summing to
            // 100 (36.8988 + 63.1012) is not checked anywhere.
            tb_Principal.Text = "6,400,000,000.00元";
            tb_CreditDebt.Text = "36.8988%";
            tb_MarketValue.Text = "6,711,147,300.00元";
            tb_AccumulativeProfit.Text = "423,241,913.33元";
            tb_RealizedProfit.Text = "50,979,830.00元";
            tb_RateDebt.Text = "63.1012%";
        }
    }
}
