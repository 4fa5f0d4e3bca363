/*
 * Apart from the constructor building the layout from XAML, the class has no code: no state,
 * properties or event handlers.
 */
using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure;
using ZALRIREN.Framework.BaseControls;
using System.Windows.Media.Animation;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompApprovalSearchBar.xaml 的交互逻辑
    /// </summary>
    public partial class CompApprovalSearchBar : UserControl
    {
        public CompApprovalSearchBar()
        {
            InitializeComponent();
        }
    }
}
