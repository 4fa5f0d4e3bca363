using System.Collections.ObjectModel;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 字段树节点: a group of the layout dialog's field tree (IsTopNode, with Nodes) or one field
    /// under it, checked to be added to the template.
    /// </summary>
    public class FieldNode : FieldBase
    {
        private bool _isTopNode;
        /// <summary>
        /// Only group nodes get a collection. GetAllNodes enumerates Nodes of every top-level node
        /// without a null check, so each node added to FieldTreeSource must have one.
        /// </summary>
        private ObservableCollection<FieldNode> _nodes;
        /// <summary>
        /// Nullable so a group checkbox can show a third state. Only leaf nodes built by CreateTree
        /// get a value at creation, so formula nodes and group nodes start as null.
        /// </summary>
        private bool? _isChecked;
        private bool _isVisible = true;
        private string _expression;
        private int _unboundType;

        public bool IsTopNode
        {
            get { return _isTopNode; }
            set
            {
                _isTopNode = value;
                OnPropertyChanged("IsTopNode");
            }
        }

        public ObservableCollection<FieldNode> Nodes
        {
            get { return _nodes; }
            set
            {
                _nodes = value;
                OnPropertyChanged("Nodes");
            }
        }

        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                // The change event is raised on every set, even when the value is unchanged.
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// False while the tree's search text does not match the header; starts true.
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// 公式: the expression of an unbound (custom formula) field.
        /// </summary>
        public string Expression
        {
            get { return _expression; }
            set
            {
                _expression = value;
                OnPropertyChanged("Expression");
            }
        }

        /// <summary>
        /// 2 for an unbound (custom formula) field.
        /// </summary>
        public int UnboundType
        {
            get { return _unboundType; }
            set
            {
                _unboundType = value;
                OnPropertyChanged("UnboundType");
            }
        }
    }
}
