/*
 * An expression editor control that looks up its own default style and swaps in
 * ZalriRenExpressionEditorController, so the columns offered in the editor are flattened to leaf
 * columns.
 */
using System.Windows;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.Native.ExpressionEditor;
using DevExpress.Xpf.Editors.ExpressionEditor.Native;
using DevExpress.Xpf.ExpressionEditor;
using DevExpress.Xpf.ExpressionEditor.Native;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// HSFC自定义公式编辑器
    /// </summary>
    public class ZalriRenExpressionEditorControl : ExpressionEditorControl
    {
        /// <summary>
        /// Overriding the default style key makes WPF look for a style keyed by this type instead
        /// of the base editor's. A matching style must therefore exist in the theme resources, or
        /// the control has no template.
        /// </summary>
        static ZalriRenExpressionEditorControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalriRenExpressionEditorControl), new FrameworkPropertyMetadata(typeof(ZalriRenExpressionEditorControl)));
        }

        /// <summary>
        /// 自定义Controller
        /// </summary>
        /// <param name="richEdit"></param>
        /// <param name="autoComplete"></param>
        /// <param name="documentationControl"></param>
        /// <param name="toolTipProvider"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override ExpressionEditorController CreateExpressionEditorController(IntelliSenseRichEdit richEdit, IAutoCompleteWindow autoComplete, IExpressionDocumentationControl documentationControl, IToolTipProvider toolTipProvider, ExpressionEditorContext context)
        {
            // Builds the custom controller, passing all of the editor's parts through unchanged.
            return new ZalriRenExpressionEditorController(richEdit, autoComplete, documentationControl, toolTipProvider, context);
        }
    }
}
