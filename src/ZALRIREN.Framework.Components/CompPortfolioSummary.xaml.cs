/*
 * Shows a portfolio summary in a WPF user control whose grid is exposed through Grid;
 * InitDataContext must be called to attach a view model built from the supplied contexts.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompPortfolioSummary.xaml 的交互逻辑
    /// </summary>
    public partial class CompPortfolioSummary : UserControl, ICompQuoteList
    {
        public CompPortfolioSummary()
        {
            InitializeComponent();
        }

        public ZalrirenDataGrid Grid
        {
            get
            {
                // Returns the generated DataGrid field, typed as ZalrirenDataGrid, for
                // ICompQuoteList callers.
                return this.DataGrid;
            }
        }

        public void InitDataContext(IDataCenterContext dataCenterContext, ICoreContext coreContext, ILoggerContext loggerContext)
        {
            // Each call replaces DataContext with a new view model that receives this control and
            // the three contexts.
            this.DataContext = new CompPortfolioSummaryViewModel(this, dataCenterContext, coreContext, loggerContext);
        }
    }
}
