/*
 * Pulls every token from a Lexer up front into a list. It then offers the same peek, consume and
 * mark-and-read-back cursor over tokens that CharBuffer offers over characters.
 */
using System;
using System.Collections.Generic;

namespace ZALRIREN.Framework.BaseControls
{
    internal class TokenBuffer
    {
        private int _position;

        private int _mark;


        private readonly List<Token> _tokens = new List<Token>();


        public TokenBuffer(Lexer lexer)
        {
            if (lexer == null)
            {
                throw new ArgumentNullException("lexer");
            }

            Token token;
            // Stops only after a token of type int.MaxValue arrives, and that end token is itself
            // stored as the last entry.
            do
            {
                token = lexer.NextToken();
                _tokens.Add(token);
            }
            while (token.TokenType != int.MaxValue);
        }


        public Token LookAhead(int count)
        {
            // Peeking past the stored list returns the shared Token.End rather than throwing.
            var peek = _position + count - 1;
            return peek < _tokens.Count ? _tokens[peek] : Token.End;
        }


        public void Mark()
        {
            _mark = _position;
        }


        /// <summary>
        /// Copies the tokens consumed since the last Mark; for example, mark 2 and position 5 yield
        /// the tokens at indexes 2, 3 and 4, while no progress yields an empty array.
        /// </summary>
        public Token[] GetMark()
        {
            if (_mark < _position)
            {
                var values = new Token[_position - _mark];

                for (var i = _mark; i < _position; i++)
                {
                    values[i - _mark] = _tokens[i];
                }

                return values;
            }

            return new Token[0];
        }


        public void Consume()
        {
            _position += 1;
        }
    }
}
