using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompBondOrderDetail.xaml 的交互逻辑: a bond trade order shown read-only from the
    /// ApprovalOrder given as DataContext.
    /// </summary>
    public partial class CompBondOrderDetail : UserControl
    {
        /// <summary>
        /// The detail view has no code of its own, and all of its content comes from XAML bindings.
        /// </summary>
        public CompBondOrderDetail()
        {
            InitializeComponent();
        }
    }
}
