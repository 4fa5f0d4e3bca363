namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Splits the bracket markup of the message texts ("[b]", "[color=Red]", "[/color]") into
    /// tokens: an opening tag carries "name" or "name=value", a closing tag its name, and plain
    /// text between tags is one token. The last token is <see cref="Token.End"/>.
    /// </summary>
    internal class Lexer
    {
        public const int Text = 0;
        public const int OpenTag = 1;
        public const int CloseTag = 2;

        private readonly CharBuffer _buffer;

        public Lexer(string value)
        {
            _buffer = new CharBuffer(value);
        }

        public Token NextToken()
        {
            // LookAhead(1) is the next character, and char.MaxValue is treated as the end of input
            // throughout.
            if (_buffer.LookAhead(1) == char.MaxValue)
            {
                return Token.End;
            }

            // A failed tag consumes nothing, so the '[' is then read as text below.
            if (_buffer.LookAhead(1) == '[' && TryReadTag(out var tag))
            {
                return tag;
            }

            // Text runs to the next '[' that starts a tag; a '[' that opens no tag stays text.
            _buffer.Mark();
            do
            {
                _buffer.Consume();
            }
            while (_buffer.LookAhead(1) != '[' && _buffer.LookAhead(1) != char.MaxValue);
            return new Token(_buffer.GetMark(), Text);
        }

        private bool TryReadTag(out Token token)
        {
            token = null;
            // A closing tag has '/' at position 2, so its name starts at 3. For "[/color]" the
            // name is "color".
            var closing = _buffer.LookAhead(2) == '/';
            var start = closing ? 3 : 2;
            var length = 0;
            // Only looks ahead until the ']' is found, so a failed tag consumes nothing.
            while (_buffer.LookAhead(start + length) != ']')
            {
                var c = _buffer.LookAhead(start + length);
                // An unclosed '[', a nested '[' or a line break ends the attempt, so a tag never
                // spans lines.
                if (c == char.MaxValue || c == '[' || c == '\n')
                {
                    return false;
                }
                length++;
            }
            // "[]" and "[/]" are not tags and stay text.
            if (length == 0)
            {
                return false;
            }

            // This skips the '[' and, for a closing tag, the '/'.
            for (var i = 1; i < start; i++)
            {
                _buffer.Consume();
            }
            _buffer.Mark();
            for (var i = 0; i < length; i++)
            {
                _buffer.Consume();
            }
            // The text is not split at '=', so "[color=Red]" gives one OpenTag with the text
            // "color=Red".
            token = new Token(_buffer.GetMark(), closing ? CloseTag : OpenTag);
            // The ']' is consumed after the mark is taken, so it is not part of the token's text.
            _buffer.Consume();
            return true;
        }
    }
}
