/*
 * Finds every occurrence of a search token in a string, merges touching hits into ranges, and
 * wraps those ranges in [color="…"]…[/color] tags. GetHighlightFragments runs the chain. It can
 * first turn the text into pinyin initials. GetFragments then collects non-overlapping matches in
 * ascending order, and MergeFragments joins the ones that touch. ColorTheTextByFragments cuts the
 * text at those ranges and tags them. Fragment is the index/length pair shared by all steps. When
 * pinyin initials are used, its indices point into the converted string, not the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 包含<see cref="Index"/>和<see cref="Length"/>。用于表示具有特定模式的片段。
    /// </summary>
    public struct Fragment
    {
        /// <summary>
        /// 起始位置。
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// 长度。
        /// </summary>
        public int Length { get; }

        public Fragment(int index, int length)
        {
            Index = index;
            Length = length;
        }
    }

    public static class HighlightHelper
    {
        /// <summary>
        /// 获取字符串中所有匹配的子串位置。
        /// </summary>
        /// <param name="result">匹配结果。<see cref="Fragment.Index"/>是起始位置，<see cref="Fragment.Length"/>是匹配长度。</param>
        /// <param name="text">待匹配的字符串。</param>
        /// <param name="pattern">模式字符串。需要包含在<paramref name="text"/>中的子串。</param>
        /// <param name="stringComparison">字符串比较方式。</param>
        public static void GetFragments(out List<Fragment> result, string text, string pattern,
            StringComparison stringComparison)
        {
            // The result is always a fresh list, so a null or empty text or pattern gives an empty
            // list rather than null.
            result = new List<Fragment>();
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(pattern))
            {
                return;
            }

            int textOffset = 0; // 模式首字母在原始text字符串的下标
            while (true)
            {
                // Each search runs only on the remaining tail. Example with "abcabc" and "bc": the
                // first hit is at 1, giving (1,2), with tail "abc" and offset 3. The second hit is
                // at 1, giving (4,2), with tail "" and offset 6. The third search returns -1 and
                // the method ends.
                int endIndex = text.IndexOf(pattern, stringComparison); // 匹配以后，模式首字母在当前裁剪片段的下标
                if (endIndex == -1)
                {
                    return;
                }

                result.Add(new Fragment(endIndex + textOffset, pattern.Length));
                // Dropping the whole match moves the search past it, so matches never overlap:
                // "aaaa" with "aa" gives (0,2) and (2,2), never (1,2).
                text = text.Substring(endIndex + pattern.Length); // 裁剪text
                // 记录偏移量
                textOffset += endIndex + pattern.Length;
            }
        }

        /// <summary>
        /// 合并重叠或邻接的<see cref="Fragment"/>。
        /// </summary>
        /// <param name="rawFragments"><see cref="GetFragments"/>输出的<see cref="Fragment"/>。</param>
        public static List<Fragment> MergeFragments(List<Fragment> rawFragments)
        {
            // An empty input comes back as the same list instance, not a copy.
            if (rawFragments.Count == 0)
            {
                return rawFragments;
            }

            var result = new List<Fragment>();
            // Walks neighbours in index order, which is the order GetFragments returns them in. A
            // fragment that touches or overlaps the next one is folded forward by writing into
            // rawFragments itself, so the caller's list is changed.
            for (int i = 0; i < rawFragments.Count - 1; i++)
            {
                if (rawFragments[i].Index + rawFragments[i].Length >= rawFragments[i + 1].Index)
                {
                    rawFragments[i + 1] = new Fragment(
                        rawFragments[i].Index,
                        rawFragments[i + 1].Index
                        + rawFragments[i + 1].Length
                        - rawFragments[i].Index);
                }
                else
                {
                    result.Add(rawFragments[i]);
                }
            }

            // The loop never takes the last element as rawFragments[i], so it is added here,
            // already carrying any merge from its predecessors.
            result.Add(rawFragments[rawFragments.Count - 1]);
            return result;
        }


        /// <summary>
        /// 获取片段的位置。
        /// </summary>
        /// <param name="text">本体文本字符串。</param>
        /// <param name="token">标记字符串。</param>
        /// <param name="supportPinyinInitials">是否将<paramref name="text"/>转换为拼音首字母以标记。</param>
        /// <param name="stringComparison">标记方式。</param>
        public static Fragment[] GetHighlightFragments(string text, string token, bool supportPinyinInitials,
            StringComparison stringComparison)
        {
            if (supportPinyinInitials)
            {
                // From here on, matching and the returned indices refer to the initials string.
                text = ChineseUtil.GetHeadChar(text);
            }

            GetFragments(out var rawFragments, text, token, stringComparison);
            return MergeFragments(rawFragments).ToArray();
        }


        /// <summary>
        /// 通过片段让字符串着色。
        /// </summary>
        /// <param name="text">本体文本。<see cref="Fragment"/>参照此文本使用<see cref="Fragment.Index"/>作为起始位置，<see cref="Fragment.Length"/>作为长度进行截取。</param>
        /// <param name="fragments">需要着色的部分。<see cref="Fragment.Index"/>是起始位置，<see cref="Fragment.Length"/>是长度。</param>
        /// <param name="brush">颜色。</param>
        public static object ColorTheTextByFragments(string text, IReadOnlyCollection<Fragment> fragments,
            SolidColorBrush brush)
        {
            var components = new List<string>();
            // With no fragments the text comes back unchanged. Text that contains a square bracket
            // is also returned as is, so its own brackets never mix with the tags built below.
            if (fragments.Count == 0 || text.Contains("[") || text.Contains("]"))
            {
                return text;
            }

            {
                int lastFragmentEnd = 0;
                foreach (var fragment in fragments)
                {
                    // Gaps between fragments are copied as plain text. Fragments must be
                    // ascending, non-overlapping and inside the text, or Substring throws.
                    if (fragment.Index > lastFragmentEnd)
                    {
                        components.Add(text.Substring(lastFragmentEnd, fragment.Index - lastFragmentEnd));
                    }

                    // Example: "hello" with fragment (1,2) becomes "h", then the tagged "el", then
                    // the tail "lo" added after the loop. The colour is written in Color's
                    // #AARRGGBB string form.
                    components.Add(string.Format(@"[color=""{0}""]{1}[/color]", brush.Color,
                        text.Substring(fragment.Index, fragment.Length)));
                    lastFragmentEnd = fragment.Index + fragment.Length;
                }

                if (lastFragmentEnd != text.Length)
                {
                    components.Add(text.Substring(lastFragmentEnd, text.Length - lastFragmentEnd));
                }
            }
            var sb = new StringBuilder();
            foreach (var component in components)
            {
                sb.Append(component);
            }

            return sb.ToString();
        }
    }
}
