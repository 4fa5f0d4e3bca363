namespace ZALRIREN.Framework.Components
{
    using ZALRIREN.Framework.BaseControls;
    using ZALRIREN.Framework.Core;
    using Alnonex.Framework.Api;
    using Alnonex.Framework.Utility;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// CompQuoteManageSearchBar.xaml 的交互逻辑
    /// </summary>
    [SuppressMessage("CodeQuality", "IDE0051:移除未使用的私有成员", Justification = "<挂起>")]
    public partial class CompQuoteManageSearchBar : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompQuoteManageSearchBar"/> class.
        /// </summary>
        public CompQuoteManageSearchBar()
        {
            // Builds the visual tree from the XAML, creating the named FixFloat, FixPanel,
            // QuoteSideComboBox and ToggleButton fields; they stay null until this runs, so any
            // code touching them must come after.
            this.InitializeComponent();
        }
    }
}
