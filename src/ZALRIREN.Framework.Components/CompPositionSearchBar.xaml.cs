/*
 * Builds the position search bar and seeds its portfolio combo box with two fixed code/name pairs
 * after InitializeComponent has created the named elements.
 */
#pragma warning disable CS0121
using ZALRIREN.Framework.BaseControls;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompPositionSearchBar.xaml 的交互逻辑
    /// </summary>
    public partial class CompPositionSearchBar : UserControl
    {
        public CompPositionSearchBar()
        {
            InitializeComponent();
            #region 演示数据给组合下拉框赋值
            Dictionary<string, string> portFolios = new Dictionary<string, string> { { "FC001", "信用-银行间公募债组合" }, { "FC601", "回购-质押券1-银行间组合" } };
            // Each item is a KeyValuePair; the name is shown and the code stays available as Key.
            FolioComboBox.ItemsSource = portFolios.ToList();
            FolioComboBox.DisplayMemberPath = "Value";
            #endregion
        }
    }
}
