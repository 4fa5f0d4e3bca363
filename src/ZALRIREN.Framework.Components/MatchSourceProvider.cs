using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// A search source that fetches its items for the typed text and keeps those of whose texts
    /// one holds it, ignoring case.
    /// </summary>
    public abstract class MatchSourceProvider<T> : SourceProvider<T>
    {
        /// <summary>
        /// The data center of the components context, or null while none is set.
        /// </summary>
        protected static IDataCenterContext DataCenter => ComponentsContextFactory.Inst.GetContext()?.DataCenterContext;

        /// <summary>
        /// The items to search, or null when none can be had (no context, a failed answer).
        /// </summary>
        protected abstract IEnumerable<T> Fetch(string text);

        /// <summary>
        /// The texts of an item that the typed text is looked for in.
        /// </summary>
        protected abstract string[] Texts(T item);

        protected override IEnumerable<T> Filter(string text)
        {
            // A null from Fetch is treated as no items, so the result is an empty list.
            return Filter(text, Fetch(text) ?? Enumerable.Empty<T>());
        }

        protected override IEnumerable<T> Filter(string text, IEnumerable<T> exists)
        {
            // An empty text matches every item with a non-null text, since IndexOf finds "" at 0.
            // A null text makes IndexOf throw. ToList runs the filter once.
            return exists.Where(x => Texts(x).Any(t => t != null && t.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) >= 0)).ToList();
        }
    }

    /// <summary>
    /// Shows, lists and searches an item by one text of it.
    /// </summary>
    public class TextFormatter<T> : SearchItemFormatter<T>
    {
        private readonly Func<T, string> _text;

        /// <summary>
        /// The same delegate serves search, display and list text, so all three always agree.
        /// </summary>
        public TextFormatter(Func<T, string> text)
        {
            _text = text;
        }

        protected override string GetSearchText(T item)
        {
            return _text(item);
        }

        protected override string GetDisplayText(T item)
        {
            return _text(item);
        }

        protected override string GetItemText(T item)
        {
            return _text(item);
        }
    }
}
