/*
 * A grid table view whose unbound-expression editor offers a custom column list: either the
 * ExtendedColumns supplied by the caller or, when none are set, the grid's own columns, leaving
 * out the column being edited. ShowUnboundExpressionEditor builds the parameters and a callback.
 * ShowExpressionEditor shows the dialog modally and then runs the callback, which applies a
 * non-empty expression to the column and adds the column to the grid if needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.Xpf.Editors.ExpressionEditor;
using DevExpress.Xpf.Editors.ExpressionEditor.Native;
using DevExpress.Xpf.ExpressionEditor;
using DevExpress.Xpf.Grid;
using Interop = System.Windows.Forms;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// HSFC特有的TableView控制
    /// <para> - 支持自定义可编辑列数据 </para>
    /// <para> - 默认回车行为：NewRow（添加新行) </para>
    /// </summary>
    public class ZalriRenTableView : TableView
    {
        /// <summary>
        /// 可编辑列清单：默认为null时取控件的列清单
        /// <para> 用以再布局自定义列 </para>
        /// </summary>
        public List<ColumnInfo> ExtendedColumns
        {
            get { return (List<ColumnInfo>)GetValue(ExtendedColumnsProperty); }

            set { SetValue(ExtendedColumnsProperty, value); }
        }
        /// <summary>
        /// Defaults to null, which means the grid's own columns are used; an empty list behaves the
        /// same way.
        /// </summary>
        public static readonly DependencyProperty ExtendedColumnsProperty = DependencyProperty.Register(nameof(ExtendedColumns), typeof(List<ColumnInfo>), typeof(TableView), new PropertyMetadata(null));

        public override void ShowUnboundExpressionEditor(ColumnBase column)
        {
            var e = new ZalriRenExpressionEditorCreatedEventArgs(UnboundExpressionEditorCreatedEvent, column);
            // Runs after the dialog closes; a null or empty expression, which is what a cancelled
            // dialog passes, leaves the column untouched.
            ExpressionEditorDialogClosedDelegate callback = (expression) =>
            {
                if (!string.IsNullOrEmpty(expression))
                {
                    column.UnboundExpression = expression;
                    column.Visible = true;
                    GridControl grid = this.DataControl as GridControl;
                    // A column that isn't yet part of the grid is added once it has an expression;
                    // an existing column is only updated.
                    if (!grid.Columns.Contains(column))
                        grid.Columns.Add((GridColumn)column);
                }
            };
            // RootElement is this view, and it later determines which window owns the dialog.
            var expressionEditorParams = new ExpressionEditorParams(e, callback){ RootElement = this} ;
            ShowExpressionEditor(expressionEditorParams);
        }

        /// <param name="p">ExpressionEditorParams</param>
        private void ShowExpressionEditor(ExpressionEditorParams p)
        {
            ExpressionEditorContext context = ExpressionEditorContextHelper.GetContext(false);
            //自定义可编辑列
            if (this.ExtendedColumns != null && ExtendedColumns.Count > 0)
            {
                // Extended columns are matched by name against the edited column's Name, so any
                // column with the same name is left out.
                context.Columns.AddRange(this.ExtendedColumns.Where(c => { return c.Name != p.Column.Name; }));
            }
            //默认取控件的列清单
            else
            {
                // As a fallback, each other grid column becomes a ColumnInfo named by its header
                // caption text, or given an empty name when there is no caption, and typed by its
                // field type.
                var columnInfos = ((GridControl)DataControl).Columns
                   .Where(c => !c.Equals(p.Column))
                   .Select(c =>
                   {
                       ColumnInfo columnInfo = new ColumnInfo();
                       columnInfo.Name = (c.HeaderCaption ?? "").ToString();
                       columnInfo.Type = c.FieldType;
                       return columnInfo;
                   }
                   );
                context.Columns.AddRange(columnInfos.ToArray());
            }

            ExpressionEditorWindow expressionEditorWindow = new ExpressionEditorWindow(p, context);
            expressionEditorWindow.Owner = Window.GetWindow(p.RootElement);
            // ShowDialog blocks until the window closes, so the callback below runs only after the
            // user has finished.
            expressionEditorWindow.ShowDialog();

            // Only an accepted dialog passes its EditValue; any other way of closing passes null.
            p.ClosedHandler(expressionEditorWindow.DialogResult == true ? expressionEditorWindow.EditValue : null);
        }
    }
}
