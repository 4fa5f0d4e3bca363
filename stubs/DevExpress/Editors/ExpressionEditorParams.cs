// Stand-in for DevExpress' expression-editor dialog parameters (DevExpress.Xpf.Editors.ExpressionEditor).
using System.Windows;
using DevExpress.Xpf.ExpressionEditor;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Editors.ExpressionEditor
{
    /// <summary>
    /// Runs when the dialog closes, with the confirmed expression or null.
    /// </summary>
    public delegate void ExpressionEditorDialogClosedDelegate(string expression);

    /// <summary>
    /// What an expression-editor dialog edits: the column, the editor control to show, the element
    /// that opens it and what to do when it closes.
    /// </summary>
    public class ExpressionEditorParams
    {
        public ExpressionEditorParams(UnboundExpressionEditorEventArgs e, ExpressionEditorDialogClosedDelegate closedHandler)
        {
            Column = e.Column;
            ExpressionEditorControl = e.ExpressionEditorControl;
            ClosedHandler = closedHandler;
        }

        public ColumnBase Column { get; }

        public ExpressionEditorControl ExpressionEditorControl { get; }

        public ExpressionEditorDialogClosedDelegate ClosedHandler { get; }

        public DependencyObject RootElement { get; set; }
    }
}
