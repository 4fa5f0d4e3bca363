/*
 * Provides FieldDefinition items for searching through SourceProvider. The held set is replaced
 * with UpdateItems or extended with AddItem. Filter keeps the fields whose FieldName or Header
 * contains the typed text, ignoring case. FieldDefinitionFormatter uses Header both as an item's
 * text and as its search text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIREN.Framework.BaseControls;

namespace ZALRIREN.Framework.Components
{
    internal class FieldDefinitionFormatter : SearchItemFormatter<FieldDefinition>
    {
        protected override string GetDisplayText(FieldDefinition item)
        {
            return null;
        }

        protected override string GetItemText(FieldDefinition item)
        {
            return item.Header;
        }

        protected override string GetSearchText(FieldDefinition item)
        {
            return item.Header;
        }
    }


    public class SearchFieldProvider : SourceProvider<FieldDefinition>
    {
        private readonly HashSet<FieldDefinition> _items;

        public override ISearchItemFormatter Formatter
        {
            get { return new FieldDefinitionFormatter(); }
        }

        public SearchFieldProvider()
        {
            // Which fields count as duplicates in the set depends on the comparer passed here, not
            // on AreEqual.
            this._items = new HashSet<FieldDefinition>(Comparer<FieldDefinition, FieldDefinition.Comparer>.Default);
        }

        public void UpdateItems(IList<FieldDefinition> fields)
        {
            // The set is emptied, and its spare capacity released, before refilling. A null fields
            // list throws only after the set has already been cleared.
            this._items.Clear();
            this._items.TrimExcess();
            foreach (var item in fields)
            {
                _items.Add(item);
            }
        }

        public void AddItem(FieldDefinition field)
        {
            this._items.Add(field);
        }

        protected override bool AreEqual(FieldDefinition item, FieldDefinition comparedItem)
        {
            // This uses ==, which compares references unless FieldDefinition overloads it, so it
            // can disagree with the set's comparer.
            return item == comparedItem;
        }

        protected override IEnumerable<FieldDefinition> Filter(string text)
        {
            // A null FieldName or Header makes that side null, and null >= 0 is false, so such a
            // field can match only on its other property. Text "name" matches a Header of "Client
            // Name". A null text makes IndexOf throw for any field whose property is not null.
            return _items.Where(field =>
                field.FieldName?.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) >=0 ||
                 field.Header?.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) >= 0);
        }

        protected override IEnumerable<FieldDefinition> Filter(string text, IEnumerable<FieldDefinition> exists)
        {
            // This applies the same test as the other overload, but to the given sequence instead
            // of the held set.
            return exists.Where(field =>
                field.FieldName?.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                 field.Header?.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) >= 0);
        }
    }
}
