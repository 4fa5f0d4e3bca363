/*
 * A user control whose code-behind only loads its XAML and adds no properties or logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompCombTradeCreate.xaml 的交互逻辑
    /// </summary>
    public partial class CompCombTradeCreate : UserControl
    {

        public CompCombTradeCreate()
        {
            InitializeComponent();
        }
    }
}
