/*
 * Code-behind for a user control whose constructor only loads its XAML-defined layout and holds no
 * other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompOrderSearchBar.xaml 的交互逻辑
    /// </summary>
    public partial class CompOrderSearchBar : UserControl
    {
        public CompOrderSearchBar()
        {
            InitializeComponent();
        }
    }
}
