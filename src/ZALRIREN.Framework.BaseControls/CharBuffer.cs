/*
 * Walks a string one character at a time. Callers peek ahead with LookAhead, advance with Consume,
 * and read back the text consumed since the last Mark through GetMark.
 */
using System;

namespace ZALRIREN.Framework.BaseControls
{
    class CharBuffer
    {
        private readonly string _value;

        private int _position;

        private int _mark;


        public CharBuffer(string value)
        {
            _value = value ?? throw new ArgumentNullException(nameof(value));
        }


        /// <summary>
        /// A count of 1 returns the current character. Any peek past the end returns char.MaxValue
        /// as an end sentinel.
        /// </summary>
        public char LookAhead(int count)
        {
            var peek = _position + count - 1;
            return peek < _value.Length ? _value[peek] : char.MaxValue;
        }


        public void Mark()
        {
            _mark = _position;
        }


        /// <summary>
        /// Returns the characters from the mark up to, but not including, the current position. It
        /// returns empty if nothing was consumed since the mark.
        /// </summary>
        public string GetMark()
        {
            return _mark < _position ? _value.Substring(_mark, _position - _mark) : string.Empty;
        }


        public void Consume()
        {
            _position += 1;
        }
    }
}
