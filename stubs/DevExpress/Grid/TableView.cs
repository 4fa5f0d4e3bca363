// Stand-in for DevExpress' table view (DevExpress.Xpf.Grid). Drawing rows and cells is not rebuilt.
using System.Windows;
using System.Windows.Controls;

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
        /// Opens the view's unbound-expression editor for the column; the project's view
        /// overrides it with its own editor.
        /// </summary>
        public virtual void ShowUnboundExpressionEditor(ColumnBase column)
        {
        }
    }
}
