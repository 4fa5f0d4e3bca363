using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Template selector generated for a Searcher's SelectionDisplayMemberPath and
    /// SelectionStringFormat: every selection shows that member as text, in that format.
    /// </summary>
    public class SelectionDisplayMemberTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _template;

        public SelectionDisplayMemberTemplateSelector(string displayMemberPath, string stringFormat)
        {
            var text = new FrameworkElementFactory(typeof(TextBlock));
            // An empty path binds the item itself.
            text.SetBinding(TextBlock.TextProperty, new Binding(displayMemberPath ?? string.Empty)
            {
                StringFormat = string.IsNullOrEmpty(stringFormat) ? null : stringFormat
            });
            _template = new DataTemplate { VisualTree = text };
            // Sealed once, and the same template is returned for every item.
            _template.Seal();
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return _template;
        }
    }
}
