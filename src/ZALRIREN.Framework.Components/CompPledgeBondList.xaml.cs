/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content; no other
 * logic lives here.
 */
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 质押式协议回购质押债券组件
    /// </summary>
    public partial class CompPledgeBondList : UserControl
    {
        public CompPledgeBondList()
        {
            InitializeComponent();
        }
    }

}
