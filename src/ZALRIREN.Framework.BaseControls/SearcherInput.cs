using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// The text input of a <see cref="Searcher"/>, named PART_InputBox in its template.
    /// </summary>
    public class SearcherInput : TextBox
    {
        static SearcherInput()
        {
            // Uses its own default style from Generic.xaml instead of TextBox's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SearcherInput), new FrameworkPropertyMetadata(typeof(SearcherInput)));
        }
    }
}
