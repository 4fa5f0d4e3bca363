using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// LayoutTreeControl.xaml 的交互逻辑: the layout dialog's right panel, the chosen template's
    /// fields (LayoutFieldViewModel.FieldSource) and the commands that fill it from the field tree.
    /// </summary>
    public partial class LayoutTreeControl : UserControl
    {
        public LayoutTreeControl()
        {
            // Builds the control from its XAML; no other setup is done in code.
            InitializeComponent();
        }
    }
}
