/*
 * Chooses templates for the expression editor's documentation tree. The category node with ID 0
 * gets the template stored under the "ColumnTreeViewKey" resource; every other item gets the
 * library's parameter tree view template.
 */
using DevExpress.Xpf.ExpressionEditor.Native;
using DevExpress.Xpf.ExpressionEditor.Themes;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    ///  HSFC自定义公式编辑器TreeView模板选择
    /// </summary>
    public class ZalriRenFieldsPresenterTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items that aren't CategoryNodeEx, or that have another ID, fall through to the
            // parameter template.
            var catNode = item as CategoryNodeEx;
            if (catNode != null && catNode.ID == 0)
            {
                //ColumnTreeView
                return ((FrameworkElement)container).TryFindResource("ColumnTreeViewKey") as DataTemplate;
            }
            return GetTemplateByKey(container, DocumentationControlTemplateKeys.ParameterTreeView);
        }

        /// <summary>
        /// Resolves a documentation template through a key extension built for the given key,
        /// searching resources from the container. The container must be a FrameworkElement, and a
        /// missing resource gives null.
        /// </summary>
        protected static DataTemplate GetTemplateByKey(DependencyObject container, DocumentationControlTemplateKeys key)
        {
            DocumentationControlTemplateKeysExtension documentationControlTemplateKeys = new DocumentationControlTemplateKeysExtension()
            {
                ResourceKey = key
            };
            return ((FrameworkElement)container).TryFindResource(documentationControlTemplateKeys) as DataTemplate;
        }
    }
}
