using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Data grid coloured by the theme.
    /// </summary>
    public class ZalrirenDataGrid : DataGrid
    {
        static ZalrirenDataGrid()
        {
            // Keys the default style to this type, so the theme's ZalrirenDataGrid style replaces
            // DataGrid's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenDataGrid), new FrameworkPropertyMetadata(typeof(ZalrirenDataGrid)));
        }
    }
}
