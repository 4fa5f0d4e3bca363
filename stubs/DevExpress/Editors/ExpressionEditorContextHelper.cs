// Stand-in for DevExpress' expression-editor context helper (DevExpress.Xpf.Editors.ExpressionEditor.Native).
using DevExpress.Data.Controls.ExpressionEditor;

namespace DevExpress.Xpf.Editors.ExpressionEditor.Native
{
    public static class ExpressionEditorContextHelper
    {
        /// <summary>
        /// A new context with no fields. The flag chooses DevExpress' own functions to offer beside
        /// the fields, which the stand-in does not have.
        /// </summary>
        public static ExpressionEditorContext GetContext(bool withFunctions)
        {
            return new ExpressionEditorContext();
        }
    }
}
