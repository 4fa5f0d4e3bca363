/*
 * Code-behind for a position view with a search bar; InitDataContext must be called after
 * construction to create its view model from the logger context.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompBondPositionWithSearchBar.xaml 的交互逻辑
    /// </summary>
    public partial class CompBondPositionWithSearchBar : UserControl
    {
        public CompBondPositionWithSearchBar()
        {
            InitializeComponent();
        }
        public void InitDataContext(Alnonex.Framework.Api.ILoggerContext loggerContext)
        {
            DataContext = new CompBondPositionWithSearchBarViewModel(loggerContext);
            // The nested position view gets the same view model instance explicitly.
            this.CompBondPosition.DataContext = DataContext;
        }
    }
}
