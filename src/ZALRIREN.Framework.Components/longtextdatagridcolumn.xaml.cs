/*
 * DataGrid template column whose content is defined entirely in its XAML, loaded by
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 长的可open的文本
    /// </summary>
    public partial class LongTextDataGridColumn : DataGridTemplateColumn
    {
        public LongTextDataGridColumn()
        {
            InitializeComponent();
        }
    }
}
