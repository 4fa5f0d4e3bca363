/*
 * Numbers data grid rows from 1 by asking each row for its index in the grid, so the first row
 * shows 1.
 */
using ZALRIREN.Framework.BaseControls.Converters;
using System;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 数据表格序号自动绑定
    /// </summary>
    public class RowToIndexConverter : ValueCvt<RowToIndexConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DataGridRow row = value as DataGridRow;
            // Anything that isn't a DataGridRow shows the "--" placeholder, so the result is
            // either an int or a string.
            if (row != null)
                return row.GetIndex() + 1;
            return "--";
        }
    }
}
