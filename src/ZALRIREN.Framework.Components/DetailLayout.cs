/*
 * Holds a detail layout's templates by name, its indicator lists and its unbound expression
 * templates. Each collection is created once in the constructor and returned by reference, so
 * callers change the contents in place rather than replacing them. GeneratorDefault registers a
 * system-default template built from the given text items.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZALRIREN.Framework.DataCenter;

namespace ZALRIREN.Framework.Components
{
    public class DetailLayout : IDetailData
    {
        private readonly ConcurrentDictionary<string, TemplateInfo> _collection;
        private readonly Dictionary<string, List<string>> _indicators;
        private readonly ICollection<UnBoundTemplate> _unBoundExpressionCollection;

        public DetailLayout()
        {
            this._collection = new ConcurrentDictionary<string, TemplateInfo>();
            this._indicators = new Dictionary<string, List<string>>();
            this._unBoundExpressionCollection = new List<UnBoundTemplate>();
        }

        public ConcurrentDictionary<string, TemplateInfo> Collection
        {
            get { return _collection; }
        }

        public string TemplateName
        {
            get;
            set;
        }

        public Dictionary<string, List<string>> Indicators
        {
            get { return _indicators; }
        }

        public ICollection<UnBoundTemplate> UnBoundExpressionCollection
        {
            get { return this._unBoundExpressionCollection; }
        }

        public void GeneratorDefault(IEnumerable<ITextInfo> source, string defaultName)
        {
            // TryAdd returns false and leaves the existing entry when defaultName is already
            // present, so a second call with the same name never replaces a template. The source
            // items are copied into a new ObservableCollection.
            this.Collection.TryAdd(defaultName, new TemplateInfo
            {
                TemplateName = defaultName,
                IsSystemDefault = true,
                TextCollection = new ObservableCollection<ITextInfo>(source)
            });
        }
    }
}
