/*
 * Code-behind for an order list with a search bar; InitDataContext must be called after
 * construction to create the view model from the logger context.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompBondOrderListWithSeachBar.xaml 的交互逻辑
    /// </summary>
    public partial class CompBondOrderListWithSeachBar : UserControl
    {
        public CompBondOrderListWithSeachBar()
        {
            InitializeComponent();
        }
        public void InitDataContext(Alnonex.Framework.Api.ILoggerContext loggerContext)
        {
            this.DataContext = new CompBondOrderListWithSeachBarViewModel(loggerContext);
            // The nested list is handed the same view model instance explicitly.
            this.CompBondOrderList.DataContext = DataContext;
        }
    }
}
