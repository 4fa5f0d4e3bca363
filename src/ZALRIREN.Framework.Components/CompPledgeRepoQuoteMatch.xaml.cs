using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Core;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Windows.Threading;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompQuoteMatch.xaml 的交互逻辑
    /// </summary>
    public partial class CompQuoteMatch : UserControl
    {
        /// <summary>
        /// 初始化组件CompQuoteMatch的新实例。
        /// </summary>
        public CompQuoteMatch()
        {

            // The view is an empty grid, so nothing beyond the XAML needs setting up.
            InitializeComponent();  // 初始化界面组件
        }
    }
}
