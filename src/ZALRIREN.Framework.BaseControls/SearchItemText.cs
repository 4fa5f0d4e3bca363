namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Text of a search item: the formatter's text when there is a formatter, else the member
    /// named by the display member path, else the item itself.
    /// </summary>
    internal static class SearchItemText
    {
        public static string GetDisplayText(object item, ISearchItemFormatter formatter, string displayMemberPath)
        {
            if (item == null) return null;
            if (formatter != null)
            {
                // A formatter with no display text for the item falls back to its list text.
                return formatter.GetDisplayText(item) ?? formatter.GetItemText(item);
            }
            return GetMemberText(item, displayMemberPath);
        }

        public static string GetItemText(object item, ISearchItemFormatter formatter, string displayMemberPath)
        {
            if (item == null) return null;
            // Unlike display text, list text has no fallback to the other formatter method.
            return formatter != null ? formatter.GetItemText(item) : GetMemberText(item, displayMemberPath);
        }

        /// <summary>
        /// A path of one public property, such as "Value", is read by reflection.
        /// </summary>
        private static string GetMemberText(object item, string displayMemberPath)
        {
            if (string.IsNullOrEmpty(displayMemberPath)) return item.ToString();
            // A missing property, a dotted path such as "A.B", or a null value gives null rather
            // than throwing.
            return item.GetType().GetProperty(displayMemberPath)?.GetValue(item)?.ToString();
        }
    }
}
