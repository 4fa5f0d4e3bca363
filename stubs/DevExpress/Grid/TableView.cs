// Stand-in for DevExpress' table view (DevExpress.Xpf.Grid). Drawing rows and cells is not rebuilt.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.Xpf.Editors.ExpressionEditor;
using DevExpress.Xpf.Editors.ExpressionEditor.Native;
using DevExpress.Xpf.ExpressionEditor;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// The view of a grid control.
    /// </summary>
    public class TableView : Control
    {
        public static readonly RoutedEvent UnboundExpressionEditorCreatedEvent = EventManager.RegisterRoutedEvent("UnboundExpressionEditorCreated", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(TableView));

        /// <summary>
        /// The grid this view shows.
        /// </summary>
        public GridControl DataControl { get; internal set; }

        /// <summary>
        /// Opens the expression editor for the column, with the grid's other columns as fields,
        /// and gives the column the expression confirmed in it.
        /// </summary>
        public virtual void ShowUnboundExpressionEditor(ColumnBase column)
        {
            var context = ExpressionEditorContextHelper.GetContext(false);
            context.Columns.AddRange(DataControl.Columns.Where(c => c != column).Select(c => new ColumnInfo { Name = (c.HeaderCaption ?? "").ToString(), Type = c.FieldType }));
            var p = new ExpressionEditorParams(new UnboundExpressionEditorEventArgs(UnboundExpressionEditorCreatedEvent, column), null) { RootElement = this };
            var window = new ExpressionEditorWindow(p, context) { Owner = Window.GetWindow(this) };
            if (window.ShowDialog() == true)
            {
                column.UnboundExpression = window.EditValue;
            }
        }
    }
}
