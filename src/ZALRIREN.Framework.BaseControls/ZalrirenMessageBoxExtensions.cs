using System.Text.RegularExpressions;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Marks up message texts with bracket tags ("[b]", "[color=Red]", "[size=16]") that the
    /// message box renders.
    /// </summary>
    public static class ZalrirenMessageBoxExtensions
    {
        /// <summary>
        /// A null text yields "[b][/b]". Tags inside the text are not escaped and nest as they are.
        /// </summary>
        public static string B(this string text)
        {
            return $"[b]{text}[/b]";
        }

        public static string Red(this string text)
        {
            return Color(text, "Red");
        }

        /// <summary>
        /// Example: "Hi".Size(16) gives "[size=16]Hi[/size]".
        /// </summary>
        public static string Size(this string text, int size)
        {
            return $"[size={size}]{text}[/size]";
        }

        /// <summary>
        /// Colours the given group of every match and puts the prefix before the match.
        /// </summary>
        public static string DeepSkyBlue(this string text, Regex regex, int groupIndex, string prefix)
        {
            return regex.Replace(text ?? string.Empty, match =>
            {
                var group = match.Groups[groupIndex];
                // Offset of the group inside the match. Example: a match "id=42" at index 10 whose
                // group "42" starts at 13 gives 3, so "id=" is kept and "42" is coloured.
                var start = group.Index - match.Index;
                return prefix + match.Value.Substring(0, start) + Color(group.Value, "DeepSkyBlue")
                       + match.Value.Substring(start + group.Length);
            });
        }

        /// <summary>
        /// Colours every occurrence of the keyword and puts the prefix before it.
        /// </summary>
        public static string Orange(this string text, string keyword, string prefix)
        {
            // The keyword must be non-empty, because string.Replace throws on a null or empty
            // keyword. A null text is treated as empty.
            return (text ?? string.Empty).Replace(keyword, prefix + Color(keyword, "Orange"));
        }

        public static string Green(this string text, string keyword, string prefix)
        {
            return (text ?? string.Empty).Replace(keyword, prefix + Color(keyword, "Green"));
        }

        public static string DarkGray(this string text, Regex regex)
        {
            // A null text is treated as empty; only the matched text is wrapped.
            return regex.Replace(text ?? string.Empty, match => Color(match.Value, "DarkGray"));
        }

        private static string Color(string text, string color)
        {
            return $"[color={color}]{text}[/color]";
        }
    }
}
