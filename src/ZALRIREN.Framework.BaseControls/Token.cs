/*
 * Holds one immutable piece of text with an integer type. End, with empty text and type
 * int.MaxValue, is the end-of-stream marker that TokenBuffer stops on.
 */
using System.Globalization;

namespace ZALRIREN.Framework.BaseControls
{
    class Token
    {
        public static readonly Token End = new Token(string.Empty, int.MaxValue);


        public Token(string value, int tokenType)
        {
            Value = value;
            TokenType = tokenType;
        }


        public string Value { get; }


        public int TokenType { get; }


        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", TokenType, Value);
        }
    }
}
