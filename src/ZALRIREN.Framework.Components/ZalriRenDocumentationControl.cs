/*
 * Extends the expression editor's documentation panel with two commands for binding from a tree
 * view. One sets the selected item; the other inserts it on double-click unless it has children.
 */
using System.Windows;
using System.Windows.Input;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.Native.ExpressionEditor;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.ExpressionEditor.Native;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// HSFC自定义公式编辑器TreeView
    /// </summary>
    public class ZalriRenDocumentationControl : DocumentationControl
    {
        /// <summary>
        /// 定制树型双击：非叶子节点不可插入
        /// </summary>
        public ICommand TreeNodeMouseDoubleClickCommand
        {
            get
            {
                // A new command is created each time the property is read, and it inspects the
                // current selection when executed.
                return DelegateCommandFactory.Create(() =>
                {
                    var columnInfo = this.SelectedOperatorInfo as ColumnInfo;
                    // Only a ColumnInfo with at least one child is blocked; leaves and items of
                    // other types go on to the base double-click command.
                    if (columnInfo != null && columnInfo.Children != null && columnInfo.Children.Count > 0)
                        return;
                    ItemMouseDoubleClickCommand.Execute(null);

                });
            }
        }
        /// <summary>
        /// 树型选中绑定属性：解决绑定不生效问题
        /// </summary>
        public ICommand TreeNodeSelectedItemChangedCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>((c) =>
                {
                    // An argument that isn't an ItemInfoBase clears the selection to null.
                    this.SelectedOperatorInfo = c as ItemInfoBase;
                });
            }
        }
    }
}
