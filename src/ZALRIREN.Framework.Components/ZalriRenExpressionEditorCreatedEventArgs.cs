using System.Windows;
using DevExpress.Xpf.Grid;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 自定义公式编辑器创建参数: the unbound-expression editor of a column, with the custom
    /// editor control (field tree and flattened field list) in place of the standard one.
    /// </summary>
    public class ZalriRenExpressionEditorCreatedEventArgs : UnboundExpressionEditorEventArgs
    {
        public ZalriRenExpressionEditorCreatedEventArgs(RoutedEvent routedEvent, ColumnBase column) : base(routedEvent, column)
        {
            // Set in the constructor, so every handler of the event already sees the custom
            // control and may still replace it.
            ExpressionEditorControl = new ZalriRenExpressionEditorControl();
        }
    }
}
