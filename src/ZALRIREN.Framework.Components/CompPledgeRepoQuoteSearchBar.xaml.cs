/*
 * Code-behind for a search bar user control that only loads its XAML layout and defines no
 * properties, handlers or data context of its own.
 */
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.BaseControls;
using Alnonex.Framework.Api;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompPledgeRepoQuoteSearchBar.xaml 的交互逻辑
    /// </summary>
    public partial class CompPledgeRepoQuoteSearchBar : UserControl
    {
        public CompPledgeRepoQuoteSearchBar()
        {
            InitializeComponent();
        }
    }
}
