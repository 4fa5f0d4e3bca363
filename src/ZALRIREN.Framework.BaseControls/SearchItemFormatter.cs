namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Typed base of the search item formatters; an item of another type gets no text.
    /// </summary>
    public abstract class SearchItemFormatter<T> : ISearchItemFormatter
    {
        /// <summary>
        /// The text a search matches against.
        /// </summary>
        protected abstract string GetSearchText(T item);

        /// <summary>
        /// The text shown in the input once the item is selected.
        /// </summary>
        protected abstract string GetDisplayText(T item);

        /// <summary>
        /// The text of the item in the drop-down list.
        /// </summary>
        protected abstract string GetItemText(T item);

        string ISearchItemFormatter.GetSearchText(object item)
        {
            // The type test fails for null too, so subclasses only ever get non-null items of type
            // T and everything else gets null text.
            return item is T value ? GetSearchText(value) : null;
        }

        string ISearchItemFormatter.GetDisplayText(object item)
        {
            return item is T value ? GetDisplayText(value) : null;
        }

        string ISearchItemFormatter.GetItemText(object item)
        {
            return item is T value ? GetItemText(value) : null;
        }
    }
}
