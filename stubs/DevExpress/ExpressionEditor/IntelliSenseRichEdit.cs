// Stand-in for DevExpress' expression text box (DevExpress.Xpf.ExpressionEditor.Native).
using System.Windows.Controls;
using DevExpress.DataAccess.Native.ExpressionEditor;

namespace DevExpress.Xpf.ExpressionEditor.Native
{
    public class IntelliSenseRichEdit : TextBox, IIntelliSenseRichEdit
    {
        public void InsertText(string text)
        {
            var start = SelectionStart;
            SelectedText = text;
            CaretIndex = start + text.Length;
            Focus();
        }
    }
}
