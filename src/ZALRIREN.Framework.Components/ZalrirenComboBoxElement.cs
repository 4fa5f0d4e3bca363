using ZALRIREN.Framework.BaseControls;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 带一个筛选项的文本框combox
    /// </summary>
    public class ZalrirenComboBoxElement:ZalrirenComboBox
    {
        
    }
}
