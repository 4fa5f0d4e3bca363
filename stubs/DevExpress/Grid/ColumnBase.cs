// Stand-in for DevExpress' grid columns (DevExpress.Xpf.Grid).
using System;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// A column of a grid; an unbound column computes its values from its expression.
    /// </summary>
    public class ColumnBase
    {
        public string Name { get; set; }

        public object HeaderCaption { get; set; }

        public Type FieldType { get; set; }

        public string UnboundExpression { get; set; }

        public bool Visible { get; set; } = true;
    }

    public class GridColumn : ColumnBase
    {
    }
}
