// Stand-in for DevExpress' expression-editor items (DevExpress.Data.Controls.ExpressionEditor).
using System;
using System.Collections.Generic;

namespace DevExpress.Data.Controls.ExpressionEditor
{
    /// <summary>
    /// An item the expression editor documents.
    /// </summary>
    public class ItemInfoBase
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// A field an expression can use: a column of the given type, or a group of child fields.
    /// </summary>
    public class ColumnInfo : ItemInfoBase
    {
        public Type Type { get; set; }

        public List<ColumnInfo> Children { get; set; } = new List<ColumnInfo>();
    }
}
