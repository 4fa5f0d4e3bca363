/*
 * Code-behind for a quote-list user control. It exposes its XAML DataGrid as Grid and gets its
 * view model only through InitDataContext.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components 
{
    /// <summary>
    /// CompQuoteSummary.xaml 的交互逻辑
    /// </summary>
    public partial class CompQuoteSummary : UserControl, ICompQuoteList
    {
        public ZalrirenDataGrid Grid => DataGrid; 

        public CompQuoteSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call builds a fresh CompQuoteSummaryViewModel over this control and the three
        /// contexts, replacing any earlier DataContext.
        /// </summary>
        public void InitDataContext(IDataCenterContext dataCenterContext, ICoreContext coreContext, ILoggerContext loggerContext)
        {
            DataContext = new CompQuoteSummaryViewModel(this, dataCenterContext, coreContext, loggerContext);
        }
    }
}
