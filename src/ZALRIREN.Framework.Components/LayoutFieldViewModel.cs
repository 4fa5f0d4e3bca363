/*
 * Drives a two-pane field picker for table layout templates. The left pane is a tree of indicator
 * groups plus a custom-formula group, and the right pane is the field list of the selected
 * template. OnLoaded waits for the layout service to finish loading, copies the templates, builds
 * the tree with checks matching the selected template and fills the right list. Commands move
 * checked or all visible tree leaves into the right list, remove checked fields and toggle checks,
 * and each one refreshes the field search provider and SelectedCount. Save writes the right list
 * back into the service's template dictionary under the selected template's name.
 */
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    public class LayoutFieldViewModel : LayoutSettingViewModel
    {
        /// <summary>
        /// Number of checked entries in FieldSource, exposed through SelectedCount.
        /// </summary>
        private ushort _selectedCount;
        private readonly ObservableCollection<FieldNode> _fieldTreeSource;
        private readonly ObservableCollection<FieldDefinition> _fieldSource;
        private readonly ICommand _rightAddCommand;
        private readonly ICommand _leftMoveCommand;
        private readonly ICommand _addAllCommand;
        private readonly ICommand _moveAllCommand;
        private readonly ICommand _toggleAllNodeCommand;
        private readonly ICommand _toggleTopNodeCommand;
        private readonly ICommand _toggleAllFieldCommand;
        private readonly ICommand _selectFieldCommand;
        
        /// <summary>
        /// Covers the right-hand list and is refreshed on every change to FieldSource.
        /// </summary>
        private SearchFieldProvider _searchFieldProvider;
        /// <summary>
        /// Covers the tree and receives one header-only entry per leaf from CreateTree and
        /// CreateExpressionTree.
        /// </summary>
        private SearchFieldProvider _searchTreeProvider;

        private string _searchNode;
        private string _searchField;
       


        /// <summary>
        /// Runs once per instance. _contentLoaded is set in finally, so a failure is logged and is
        /// not retried on a later load. Awaiting EnsureInit ensures the service's background read
        /// has ended before LayoutData is used.
        /// </summary>
        protected override async void OnLoaded()
        {
            if (_contentLoaded)
                return;
            try
            {
                await _service.EnsureInit();
                CreateCollections(_service.LayoutData.TemplateName, _service.LayoutData.Collection);
                
                Dictionary<string,FieldDefinition> findDict = null;
                if (SelectedTemplate != null)
                {
                    // Keyed by FieldName so tree leaves can be pre-checked by lookup. ToDictionary
                    // throws when two fields share a FieldName, which lands in the catch before
                    // any tree node is added.
                    findDict = SelectedTemplate.TextCollection.ToDictionary(k=>((FieldDefinition)k).FieldName, v=>(FieldDefinition)v);
                }
                // One top-level node per indicator group, in the dictionary's enumeration order.
                foreach (var item in _service.LayoutData.Indicators)
                {
                    FieldTreeSource.Add(CreateTree(item.Key, item.Value, findDict));
                }

                // The custom-formula group is added after all indicator groups.
                FieldTreeSource.Add(CreateExpressionTree());
                
                AddToFieldSource();
            }
            catch (Exception ex)
            {
                LoggerContext.Logger.Error(ex);
            }
            finally
            {
                _contentLoaded = true;
            }
        }

        /// <summary>
        /// Hook for the base class's AddTemplate, so a new template starts from the system-default
        /// fields.
        /// </summary>
        protected override void AddToCollection(string newTemplateName)
        {
            AddFromSystemDefault(newTemplateName, _service.LayoutData.Collection);
        }

        /// <summary>
        /// Stores clones of the right list's items, not the items themselves. It is reached only
        /// from Ok after SelectedTemplate was checked for null, and it always returns true.
        /// </summary>
        protected override bool Save()
        {
            var itemCollection = new ObservableCollection<ITextInfo>();
            foreach (var item in FieldSource)
            {
                itemCollection.Add(item.Clone());
            }
            // AddOrUpdate creates a new TemplateInfo when the name is not yet a key. Otherwise it
            // hands the new items to UpdateEx on the existing template's TextCollection and keeps
            // that same TemplateInfo object.
            _service.LayoutData.Collection
                .AddOrUpdate(SelectedTemplate.TemplateName, (addKey) => new TemplateInfo
                {
                    TemplateName = addKey,
                    TextCollection = itemCollection
                }, (key, updateValue) =>
                {
                    updateValue.TextCollection.UpdateEx(itemCollection);
                    
                    return updateValue;
                });
            return true;
        }

        /// <summary>
        /// Builds one group: a top node with a leaf for each configured name. A leaf is checked
        /// when the selected template already contains its field.
        /// </summary>
        private FieldNode CreateTree(string header, IEnumerable<string> configs, Dictionary<string,FieldDefinition> findDict)
        {
            var topNode = new FieldNode();
            topNode.Header = header;
            topNode.IsTopNode = true;
            topNode.Nodes = new ObservableCollection<FieldNode>();
            foreach (var config in configs)
            {
                // The two headers containing a slash map to the slash-free field names
                // LayoutService uses as keys, e.g. "总损益/杠杆前规模" becomes "总损益杠杆前规模". Every other
                // header doubles as its field name.
                var name = config == "总损益/杠杆前规模" ? "总损益杠杆前规模" : config == "总损益/杠杆后规模" ? "总损益杠杆后规模" : config;
                var node = new FieldNode { Header = config, FieldName = name};
                node.IsChecked = IsFieldCheck(node.FieldName, findDict);
                topNode.Nodes.Add(node);
                var e = new FieldDefinition();
                e.Header = config;
                SearchTreeProvider.AddItem(e);
            }
            return topNode;
        }

        private bool IsFieldCheck(string fieldName,Dictionary<string,FieldDefinition> findDict)
        {
            // A field counts as checked when it is merely present in the template; the stored
            // definition is ignored. A null dictionary, meaning no selected template, leaves every
            // leaf unchecked.
            return findDict != null && findDict.TryGetValue(fieldName, out var value);
        }

        /// <summary>
        /// Builds the custom-formula group from the service's unbound expressions, using each
        /// expression's name as both header and field name. Unlike CreateTree, these leaves do not
        /// take their check state from the template here; ProcessTemplateChanged later sets it for
        /// all leaves.
        /// </summary>
        private FieldNode CreateExpressionTree()
        {
            var topNode = new FieldNode();
            topNode.Header = "自定义公式";
            topNode.IsTopNode = true;
            topNode.Nodes = new ObservableCollection<FieldNode>();
            foreach (var config in _service.LayoutData.UnBoundExpressionCollection)
            {
                var node = new FieldNode { Header = config.UnBoundName,FieldName = config.UnBoundName, Expression = config.UnBoundExpression, UnboundType = 2, TextSetting = "N4Setting", CellStyle = "LyLightweightCell"};
                topNode.Nodes.Add(node);
                var c = new FieldDefinition();
                c.Header = config.UnBoundName;
                SearchTreeProvider.AddItem(c);
            }
            return topNode;
        }

        private void RemoveField()
        {
            // Walks backwards so RemoveAt does not shift items not yet visited. A forward walk
            // would skip the element after each removed one.
            for (int i = FieldSource.Count - 1; i > -1; i--)
            {
                if (FieldSource[i].IsChecked)
                {
                    FieldSource.RemoveAt(i);
                }
            }
            // Keeps the field search provider and SelectedCount in step with the shortened list.
            SearchFieldProvider.UpdateItems(FieldSource);
            HandleSelectField();
        }

        private void HandleAddField()
        {
            // Tree checks are nullable, and comparing with true treats null (indeterminate) as
            // unchecked.
            AddField(item => item.IsChecked == true);
        }

        /// <summary>
        /// Rebuilds the right list from the tree, not from its current contents. Every leaf that
        /// passes the predicate (a null predicate passes all) and is visible under the current
        /// search filter becomes a new FieldDefinition. The hash set drops leaves that its comparer
        /// reports as equal.
        /// </summary>
        private void AddField(Func<FieldNode, bool> predicate)
        {
            var mapset = new HashSet<FieldDefinition>(Comparer<FieldDefinition, FieldDefinition.Comparer>.Default);
            foreach (var node in GetAllNodes())
            {
                if (predicate == null || predicate(node)) 
                {
                    if (node.IsVisible)
                    {
                        var field = new FieldDefinition(node);
                        mapset.Add(field);
                    }
                }
            }
            var newItems = new List<FieldDefinition>(mapset);
            SearchFieldProvider.UpdateItems(newItems);
            FieldSource.UpdateEx(newItems);
            HandleSelectField();
        }

        /// <summary>
        /// Yields only second-level leaves, lazily. Top nodes are never returned, so callers that
        /// go through it never test or change group headers.
        /// </summary>
        private IEnumerable<FieldNode> GetAllNodes()
        {
            foreach (var item in FieldTreeSource)
            {
                foreach (var child in item.Nodes)
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// A top node whose check is null passes false to its children. A node without children is
        /// left as it is.
        /// </summary>
        private void ToggleTopNode(FieldNode node)
        {
            var children = node.Nodes;
            if (children != null)
            {
                foreach (var child in children)
                {
                    // Only the children change here; the group header keeps whatever state the
                    // view gave it.
                    child.IsChecked = node.IsChecked.GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Recounts from scratch. The cast to ushort wraps any count above 65535.
        /// </summary>
        private void HandleSelectField()
        {
            int count = FieldSource.Count(c => c.IsChecked);
            SelectedCount = (ushort)count;
        }

        /// <summary>
        /// Sets the count directly instead of recounting, since every item now has the same state.
        /// For example, 12 fields give 12 when checking all and 0 when unchecking.
        /// </summary>
        private void ToggleAllField(bool isCheckedAll)
        {
            foreach (var item in FieldSource)
            {
                item.IsChecked = isCheckedAll;
            }
            SelectedCount = (ushort)(isCheckedAll ? FieldSource.Count : 0);
        }

        /// <summary>
        /// Changes both the group headers and their leaves, unlike ToggleTopNode, which changes
        /// only the children.
        /// </summary>
        private void ToggleAllNode(bool isCheckedAll)
        {
            foreach (var item in FieldTreeSource)
            {
                item.IsChecked = isCheckedAll;
                foreach (var child in item.Nodes)
                {
                    child.IsChecked = isCheckedAll;
                }
            }
        }

        /// <summary>
        /// Tree visibility filter, which also limits what AddField and AddAll pick up.
        /// string.Contains is an ordinal, case-sensitive match, and a null or empty search shows
        /// every leaf.
        /// </summary>
        private void HandleNodeQuery()
        {
            foreach (var node in GetAllNodes())
            {
                node.IsVisible = SearchNode == null || node.Header.Contains(SearchNode);
            }
        }

        /// <summary>
        /// Empties the right list and leaves the tree checks untouched.
        /// </summary>
        private void MoveAll()
        {
            FieldSource.Clear();
            SearchFieldProvider.UpdateItems(FieldSource);
            HandleSelectField();
        }

        private void AddAll()
        {
            // Still limited to leaves that are visible under the current search.
            AddField(_ => true);
        }
     
        /// <summary>
        /// Replaces the right list with clones of the selected template's fields, all of them
        /// checked. SelectedCount then equals the template's field count; for example, 8 fields
        /// give 8. Does nothing when no template is selected.
        /// </summary>
        private void AddToFieldSource()
        {
            TemplateInfo templateInfo = SelectedTemplate;
            if (templateInfo == null) return;
            var actualFields = new FieldDefinition[templateInfo.TextCollection.Count];
            int i = 0;
            foreach (var tc in templateInfo.TextCollection)
            {
                // The cast assumes every ITextInfo in the template is a FieldDefinition; any other
                // type throws InvalidCastException.
                var item = ((FieldDefinition)tc).Clone();
                item.IsChecked = true;
                actualFields[i++] = item;
            }
            FieldSource.UpdateEx(actualFields);
            SearchFieldProvider.UpdateItems(actualFields);
            HandleSelectField();
        }

        /// <summary>
        /// Reached only through HandleChangeTemplate, which ensures SelectedTemplate is not null.
        /// Rechecks every leaf, custom-formula leaves included, so the tree matches the newly
        /// selected template, then reloads the right list.
        /// </summary>
        protected override void ProcessTemplateChanged()
        {
            // As in OnLoaded, a duplicate FieldName in the template makes ToDictionary throw, and
            // there is no catch here.
            var findDict = SelectedTemplate.TextCollection.ToDictionary(k => ((FieldDefinition)k).FieldName, v => (FieldDefinition)v);
            foreach (var node in GetAllNodes())
            {
                node.IsChecked = findDict.TryGetValue(node.FieldName, out var value);
            }
            AddToFieldSource();
        }

        /// <summary>
        /// All collections and both providers start empty; OnLoaded fills them once the service is
        /// ready.
        /// </summary>
        public LayoutFieldViewModel(ILoggerContext loggerContext, IPortfolioService service) : base(loggerContext, service)
        {
            _fieldTreeSource = new ObservableCollection<FieldNode>();
            _fieldSource = new ObservableCollection<FieldDefinition>();
            _rightAddCommand = new RelayCommand(HandleAddField);
            _leftMoveCommand = new RelayCommand(RemoveField);
            _addAllCommand = new RelayCommand(AddAll);
            _moveAllCommand = new RelayCommand(MoveAll);
            _toggleAllNodeCommand = new RelayCommand<bool>(ToggleAllNode);
            _toggleTopNodeCommand = new RelayCommand<FieldNode>(ToggleTopNode);
            _toggleAllFieldCommand = new RelayCommand<bool>(ToggleAllField);
            
            _selectFieldCommand = new RelayCommand(HandleSelectField);

            _searchFieldProvider = new SearchFieldProvider();
            _searchTreeProvider = new SearchFieldProvider();
        }

        public ObservableCollection<FieldNode> FieldTreeSource => _fieldTreeSource;
        public ObservableCollection<FieldDefinition> FieldSource => _fieldSource;
        public SearchFieldProvider SearchFieldProvider => _searchFieldProvider;
        public SearchFieldProvider SearchTreeProvider => _searchTreeProvider;
        public ICommand RightAddCommand => _rightAddCommand;
        public ICommand LeftMoveCommand => _leftMoveCommand;
        public ICommand AddAllCommand => _addAllCommand;
        public ICommand MoveAllCommand => _moveAllCommand;
        public ICommand ToggleAllNodeCommand => _toggleAllNodeCommand;
        public ICommand ToggleTopNodeCommand => _toggleTopNodeCommand;
        public ICommand ToggleAllFieldCommand => _toggleAllFieldCommand;
        public ICommand SelectFieldCommand => _selectFieldCommand;
        public ushort SelectedCount
        {
            get => _selectedCount;
            set => SetProperty(ref _selectedCount, value);
        }
        /// <summary>
        /// Setting it reruns the tree filter immediately, even when the value is unchanged.
        /// </summary>
        public string SearchNode
        {
            get => _searchNode;
            set
            {
                SetProperty(ref _searchNode, value);
                HandleNodeQuery();
            }
        }
        /// <summary>
        /// Only stored; no filtering runs here when it changes.
        /// </summary>
        public string SearchField
        {
            get => _searchField;
            set
            {
                SetProperty(ref _searchField, value);
            }
        }
    }
}
