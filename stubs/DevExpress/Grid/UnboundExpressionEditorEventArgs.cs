// Stand-in for DevExpress' unbound-expression editor event data (DevExpress.Xpf.Grid).
using System.Windows;
using DevExpress.Xpf.ExpressionEditor;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// The editor opened for an unbound column's expression.
    /// </summary>
    public class UnboundExpressionEditorEventArgs : RoutedEventArgs
    {
        public UnboundExpressionEditorEventArgs(RoutedEvent routedEvent, ColumnBase column) : base(routedEvent)
        {
            Column = column;
        }

        public ColumnBase Column { get; }

        public ExpressionEditorControl ExpressionEditorControl { get; set; }
    }
}
