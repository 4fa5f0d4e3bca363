using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompQuoteOrderSearchBar.xaml 的交互逻辑
    /// </summary>
    public partial class CompQuoteOrderSearchBar : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompQuoteOrderSearchBar"/> class.
        /// </summary>
        public CompQuoteOrderSearchBar()
        {
            // Loads the markup and assigns the named child fields; members such as
            // QuoteSideComboBox are null before this call.
            this.InitializeComponent();
        }
    }
}
