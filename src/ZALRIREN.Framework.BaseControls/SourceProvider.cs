using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Typed base of the search sources: items of another type than T are never matched.
    /// </summary>
    public abstract class SourceProvider<T> : ISourceProvider
    {
        public abstract ISearchItemFormatter Formatter { get; }

        /// <summary>
        /// Case-insensitive by default. SearchContext uses it to decide whether new text extends
        /// the last.
        /// </summary>
        public virtual StringComparison StringComparison => StringComparison.OrdinalIgnoreCase;

        public virtual bool SupportPinyinInitials => false;

        protected abstract bool AreEqual(T item, T comparedItem);

        protected abstract IEnumerable<T> Filter(string text);

        /// <summary>
        /// Refines items already found for a shorter text.
        /// </summary>
        protected abstract IEnumerable<T> Filter(string text, IEnumerable<T> exists);

        /// <summary>
        /// The items that stand for the target; by default the target alone.
        /// </summary>
        protected virtual IEnumerable FilterTarget(T targetItem)
        {
            return new[] { targetItem };
        }

        IEnumerable ISourceProvider.Filter(string text)
        {
            return Filter(text);
        }

        IEnumerable ISourceProvider.Filter(string text, IEnumerable exists)
        {
            // Items of other types are dropped from exists, and a null exists refines an empty
            // sequence.
            return Filter(text, exists?.OfType<T>() ?? Enumerable.Empty<T>());
        }

        IEnumerable ISourceProvider.FilterTarget(object targetItem)
        {
            // A target of another type stands for no items.
            return targetItem is T target ? FilterTarget(target) : Enumerable.Empty<T>();
        }

        bool ISourceProvider.AreEqual(object item, object comparedItem)
        {
            // Both must be T, so mixed or null items are never equal.
            return item is T left && comparedItem is T right && AreEqual(left, right);
        }
    }
}
