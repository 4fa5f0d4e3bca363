// Stand-in for DevExpress' expression editor control (DevExpress.Xpf.ExpressionEditor).
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.Native.ExpressionEditor;
using DevExpress.Xpf.ExpressionEditor.Native;

namespace DevExpress.Xpf.ExpressionEditor
{
    /// <summary>
    /// Edits an expression: the text box PART_RichEdit and the field list PART_DocumentationControl
    /// of its template, joined by a controller.
    /// </summary>
    public class ExpressionEditorControl : Control
    {
        public static readonly DependencyProperty ExpressionProperty = DependencyProperty.Register(nameof(Expression), typeof(string), typeof(ExpressionEditorControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        static ExpressionEditorControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExpressionEditorControl), new FrameworkPropertyMetadata(typeof(ExpressionEditorControl)));
        }

        /// <summary>
        /// The expression as written.
        /// </summary>
        public string Expression
        {
            get { return (string)GetValue(ExpressionProperty); }
            set { SetValue(ExpressionProperty, value); }
        }

        /// <summary>
        /// The fields offered; set before the control is shown.
        /// </summary>
        public ExpressionEditorContext Context { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The controller joins the parts when it is made; it has no autocomplete window and no tool tips.
            CreateExpressionEditorController(GetTemplateChild("PART_RichEdit") as IntelliSenseRichEdit, null, GetTemplateChild("PART_DocumentationControl") as IExpressionDocumentationControl, null, Context);
        }

        protected virtual ExpressionEditorController CreateExpressionEditorController(IntelliSenseRichEdit richEdit, IAutoCompleteWindow autoComplete, IExpressionDocumentationControl documentationControl, IToolTipProvider toolTipProvider, ExpressionEditorContext context)
        {
            return new ExpressionEditorController(richEdit, autoComplete, documentationControl, toolTipProvider, context);
        }
    }
}
