// Stand-in for DevExpress' expression-editor context (DevExpress.Data.Controls.ExpressionEditor).
using System.Collections.Generic;

namespace DevExpress.Data.Controls.ExpressionEditor
{
    /// <summary>
    /// What an expression editor offers: the fields an expression can use.
    /// </summary>
    public class ExpressionEditorContext
    {
        public List<ColumnInfo> Columns { get; } = new List<ColumnInfo>();
    }
}
