/*
 * An expression editor controller that, at construction, replaces the context's column tree with a
 * flat list of its leaf columns in depth-first order. This runs after the base constructor has
 * already received the original columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.Native.ExpressionEditor;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// HSFC自定义公式编辑器Controller
    /// <para> 扁平化TreeNode </para>
    /// </summary>
    public class ZalriRenExpressionEditorController : ExpressionEditorController
    {
        /// <summary>
        ///  扁平化TreeNode
        /// </summary>
        /// <param name="richEdit"></param>
        /// <param name="autoComplete"></param>
        /// <param name="documentationControl"></param>
        /// <param name="toolTipProvider"></param>
        /// <param name="context"></param>
        public ZalriRenExpressionEditorController(IIntelliSenseRichEdit richEdit, IAutoCompleteWindow autoComplete, IExpressionDocumentationControl documentationControl, IToolTipProvider toolTipProvider, ExpressionEditorContext context) : base(richEdit, autoComplete, documentationControl, toolTipProvider, context)
        {
            // A null or empty column list is left alone.
            if (context.Columns == null || context.Columns.Count <= 0)
                return;
            // Leaves are gathered into a separate list first, because the context's list can't be
            // cleared or changed while it is still being enumerated.
            List<ColumnInfo> finalColumns = new List<ColumnInfo>();
            foreach (var column in context.Columns)
            {
                GetColumnInfosByTree(column, ref finalColumns);
            }
            // Parent columns are dropped: column A with children A1 and A2, followed by column B,
            // ends up as A1, A2, B.
            context.Columns.Clear();
            context.Columns.AddRange(finalColumns);
        }

        /// <summary>
        /// Recursively appends the leaf columns under the given node to result, keeping child
        /// order. Null nodes are skipped, and nodes with children contribute only their
        /// descendants.
        /// </summary>
        private void GetColumnInfosByTree(ColumnInfo column, ref List<ColumnInfo> result)
        {
            if (column == null)
                return;

            //递归中止：
            if (column.Children == null || column.Children.Count <= 0)
            {
                // A column without children is a leaf and is kept as it is.
                result.Add(column);
                return;
            }
            foreach (var child in column.Children)
            {
                GetColumnInfosByTree(child, ref result);
            }
        }
    }
}
