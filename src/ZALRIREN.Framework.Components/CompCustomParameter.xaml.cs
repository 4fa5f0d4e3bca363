/*
 * Code-behind of the custom parameter dialog; the constructor only loads its markup.
 */
using ZALRIREN.Framework.BaseControls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 自定义参数对话框：CompCustomParameterViewModel 在确定关闭前校验
    /// </summary>
    public partial class CompCustomParameter : ZalrirenDialog
    {
        public CompCustomParameter()
        {
            InitializeComponent();
        }
    }
}
