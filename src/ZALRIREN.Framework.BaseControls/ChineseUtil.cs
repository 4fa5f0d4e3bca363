using System.Text;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Pinyin initials of Chinese text, found from the GB2312 code of each character: the
    /// first-level characters are ordered by pinyin, so each initial covers one code range.
    /// </summary>
    public static class ChineseUtil
    {
        private static readonly int[] Starts =
        {
            0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8,
            0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA
        };

        private const string Initials = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// Gives one character per character, so positions match the text: each Chinese character
        /// becomes its upper-case initial, any other character stays as it is.
        /// </summary>
        public static string GetHeadChar(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var encoding = Encoding.GetEncoding("GB2312");
            var result = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                // Characters below 0x80 are ASCII and are kept without being encoded.
                result.Append(c < 0x80 ? c : GetInitial(encoding, c));
            }
            return result.ToString();
        }

        private static char GetInitial(Encoding encoding, char c)
        {
            var bytes = encoding.GetBytes(c.ToString());
            // A character that does not encode to exactly two bytes is returned unchanged.
            if (bytes.Length != 2) return c;
            // The lead byte is the high byte: bytes 0xB0 and 0xA1 give 0xB0A1.
            var code = bytes[0] << 8 | bytes[1];
            // Starts has one entry more than Initials, so Starts[i + 1] always exists and bounds
            // the last range. A code outside every range is returned unchanged.
            for (var i = 0; i < Initials.Length; i++)
            {
                if (code >= Starts[i] && code < Starts[i + 1])
                {
                    return Initials[i];
                }
            }
            return c;
        }
    }
}
