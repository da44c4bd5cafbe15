using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure.Tokens;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure
{
    /// <summary>
    /// Splits delimited text into tokens: fields, delimiters and line ends. A field that starts
    /// with a double quote runs to its closing quote, so delimiters and line breaks inside it
    /// belong to the field, and a doubled quote inside it is a quote. Tokens keep the text exactly
    /// as read, so writing all tokens back gives the input unchanged.
    /// </summary>
    public class TextInput
    {
        private readonly string _text;
        private readonly string _delimiter;

        public TextInput(TextReader reader, string delimiter)
        {
            _text = reader.ReadToEnd();
            _delimiter = delimiter ?? string.Empty;
            Line = 1;
            Column = 1;
        }

        /// <summary>
        /// The number of characters read so far.
        /// </summary>
        public long Position { get; private set; }

        public long Column { get; private set; }

        public long Line { get; private set; }

        private bool AtEnd => Position >= _text.Length;

        private char Current => _text[(int)Position];

        /// <summary>
        /// Reads the tokens of the next line, ending with its end-of-line token when it has one;
        /// null at the end of the input.
        /// </summary>
        public IList<Token> ReadLine()
        {
            if (AtEnd)
            {
                return null;
            }

            var tokens = new List<Token>();
            while (true)
            {
                tokens.Add(new FieldToken(ReadField()));
                if (AtEnd)
                {
                    return tokens;
                }

                var token = new Token(this);
                if (IsLineBreak(Current))
                {
                    if (Append(token) == '\r' && !AtEnd && Current == '\n')
                    {
                        Append(token);
                    }
                    Line++;
                    Column = 1;
                    tokens.Add(new EndOfLineToken(token));
                    return tokens;
                }

                for (var i = 0; i < _delimiter.Length; i++)
                {
                    Append(token);
                }
                tokens.Add(new DelimiterToken(token));
            }
        }

        private Token ReadField()
        {
            var token = new Token(this);
            if (!AtEnd && Current == '"')
            {
                Append(token);
                while (!AtEnd)
                {
                    var c = Append(token);
                    if (c == '"')
                    {
                        if (AtEnd || Current != '"')
                        {
                            break;
                        }
                        Append(token);
                    }
                    else if (c == '\n' || c == '\r' && (AtEnd || Current != '\n'))
                    {
                        Line++;
                        Column = 1;
                    }
                }
            }

            // Text after a closing quote still belongs to the field, up to the next delimiter.
            while (!AtEnd && !IsLineBreak(Current) && !AtDelimiter())
            {
                Append(token);
            }
            return token;
        }

        private bool AtDelimiter()
        {
            return _delimiter.Length > 0 && string.CompareOrdinal(_text, (int)Position, _delimiter, 0, _delimiter.Length) == 0;
        }

        private char Append(Token token)
        {
            var c = Current;
            token.Text.Append(c);
            Position++;
            Column++;
            return c;
        }

        private static bool IsLineBreak(char c) => c == '\n' || c == '\r';
    }
}
