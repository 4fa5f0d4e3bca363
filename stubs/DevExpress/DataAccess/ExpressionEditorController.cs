// Stand-in for DevExpress' expression-editor controller and its parts (DevExpress.DataAccess.Native.ExpressionEditor).
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Controls.ExpressionEditor;

namespace DevExpress.DataAccess.Native.ExpressionEditor
{
    /// <summary>
    /// The text box an expression is written in.
    /// </summary>
    public interface IIntelliSenseRichEdit
    {
        /// <summary>
        /// Puts the text in place of the selection, at the caret.
        /// </summary>
        void InsertText(string text);
    }

    /// <summary>
    /// The list of completions offered while typing; the stand-in has none.
    /// </summary>
    public interface IAutoCompleteWindow
    {
    }

    /// <summary>
    /// The tool tips over the expression; the stand-in has none.
    /// </summary>
    public interface IToolTipProvider
    {
    }

    /// <summary>
    /// The panel that lists the fields and describes the selected one.
    /// </summary>
    public interface IExpressionDocumentationControl
    {
        /// <summary>
        /// Lists the fields; a field the user picks is handed to insertItem.
        /// </summary>
        void ShowFields(IList<ColumnInfo> columns, Action<ItemInfoBase> insertItem);
    }

    /// <summary>
    /// Joins the parts of an expression editor.
    /// </summary>
    public class ExpressionEditorController
    {
        /// <summary>
        /// The documentation lists a copy of the context's fields as given, so a derived controller
        /// may rework the context's own list afterwards; a field picked there goes into the
        /// expression as [Name].
        /// </summary>
        public ExpressionEditorController(IIntelliSenseRichEdit richEdit, IAutoCompleteWindow autoComplete, IExpressionDocumentationControl documentationControl, IToolTipProvider toolTipProvider, ExpressionEditorContext context)
        {
            documentationControl.ShowFields(context.Columns.ToList(), item => richEdit.InsertText("[" + item.Name + "]"));
        }
    }
}
