using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 债券搜索框
    /// </summary>
    public class ZalrirenBondSearchBox : Control
    {
        /// <summary>
        /// Points the default style key at this type so the theme style keyed by
        /// ZalrirenBondSearchBox supplies its template.
        /// </summary>
        static ZalrirenBondSearchBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenBondSearchBox), new FrameworkPropertyMetadata(typeof(ZalrirenBondSearchBox)));

        }

        public ZalrirenBondSearchBox()
        {
           
        }

    }
}
