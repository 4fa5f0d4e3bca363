/*
 * Shows risk trial results in a grid: the constructor loads the markup, then InitDataContext
 * attaches a view model built from the control, a logger and the business type. The code-behind
 * only handles grid events. It opens or closes a row's details from an expander inside that row
 * and numbers the rows from one.
 */
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility.Wpf;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 风险试算列表组件.
    /// </summary>
    public partial class CompRiskTrialList : UserControl
    {

        /// <summary>
        /// 初始化数据上下文(附加参数).
        /// </summary>
        /// <param name="loggerContext"></param>
        /// <param name="riskViewBusinessType"></param>
        public void InitDataContext(ILoggerContext loggerContext,
          RiskViewBusinessType riskViewBusinessType)
        {
            // Each call replaces DataContext with a fresh view model, dropping any state the
            // previous one held.
            this.DataContext = new CompRiskTrialListViewModel(this, loggerContext, riskViewBusinessType);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CompRiskTrialList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 当可扩展的标题区展开时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            DataGridRow dataGridRow = VisualUtil.FindVisualParent<DataGridRow>(sender as Expander);
            // A row's own DetailsVisibility overrides the grid-wide details mode, so only this
            // row's details open.
            dataGridRow.DetailsVisibility = Visibility.Visible;
        }
        /// <summary>
        /// 当可扩展的标题区合拢时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            DataGridRow dataGridRow = VisualUtil.FindVisualParent<DataGridRow>(sender as Expander);
            dataGridRow.DetailsVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 自定义方案/试算结果的序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZalrirenDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the row at index 0 shows 1 and index 4 shows 5; the
            // handler runs again when a row container is reused, which refreshes the number.
            e.Row.Header = e.Row.GetIndex() + 1;
        }
    }
}
