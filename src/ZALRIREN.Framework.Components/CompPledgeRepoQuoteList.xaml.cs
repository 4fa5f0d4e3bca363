/*
 * Code-behind for a quote-list user control. Its view model is created only when InitDataContext
 * is called, not in the constructor.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components 
{
    /// <summary>
    /// CompPledgeRepoQuoteList.xaml 的交互逻辑
    /// </summary>
    public partial class CompPledgeRepoQuoteList : UserControl, ICompQuoteList
    {
        /// <summary>
        /// Exposes the DataGrid named in XAML to ICompQuoteList callers.
        /// </summary>
        public ZalrirenDataGrid Grid => DataGrid;
        public CompPledgeRepoQuoteList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces DataContext with a new view model that receives this control, so bindings
        /// resolve only after this call.
        /// </summary>
        public void InitDataContext(IDataCenterContext dataCenterContext, ICoreContext coreContext, ILoggerContext loggerContext)
        {
            DataContext = new CompPledgeRepoQuoteSummaryViewModel(this, dataCenterContext, coreContext, loggerContext);
        }
    }
}
