// Stand-in for DevExpress' documentation template keys (DevExpress.Xpf.ExpressionEditor.Themes).
using System.Windows;
using DevExpress.Xpf.ExpressionEditor.Native;

namespace DevExpress.Xpf.ExpressionEditor.Themes
{
    public enum DocumentationControlTemplateKeys
    {
        ParameterTreeView
    }

    /// <summary>
    /// The resource key of a standard documentation template, found in this assembly's theme.
    /// </summary>
    public class DocumentationControlTemplateKeysExtension : ComponentResourceKey
    {
        public DocumentationControlTemplateKeysExtension()
        {
            TypeInTargetAssembly = typeof(DocumentationControl);
        }

        public DocumentationControlTemplateKeys ResourceKey
        {
            get { return ResourceId is DocumentationControlTemplateKeys key ? key : default(DocumentationControlTemplateKeys); }
            set { ResourceId = value; }
        }
    }
}
