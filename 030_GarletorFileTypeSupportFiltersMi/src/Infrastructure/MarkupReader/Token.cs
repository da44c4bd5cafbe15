/*
 * Pairs a piece of markup text with its token kind and provides ready-made tokens for the fixed
 * symbols of tags. Two tokens are equal only when their texts match ordinally (case-sensitive,
 * culture-free) and their kinds match, and equal tokens get the same hash code.
 */
using System;
using System.Diagnostics;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// One piece of an entity's exact source text, with its kind.
    /// </summary>
    [DebuggerDisplay("{Text} {Type}")]
    internal struct Token : IEquatable<Token>
    {
        public static readonly Token StartTagToken = new Token("<", TokenType.StartTagToken);

        public static readonly Token StartOfEndTagToken = new Token("</", TokenType.StartOfEndTagToken);

        public static readonly Token EndTagToken = new Token(">", TokenType.EndTagToken);

        public static readonly Token EqualsToken = new Token("=", TokenType.EqualSymbolToken);

        public static readonly Token QuoteToken = new Token("\"", TokenType.QuoteToken);

        /// <summary>
        /// The self-closing "/&gt;" has its own kind, separate from the "&gt;" that ends a start or
        /// end tag.
        /// </summary>
        public static readonly Token EndEmptyToken = new Token("/>", TokenType.EndOfEmptyTagToken);

        public static readonly Token WhiteSpaceToken = new Token(" ", TokenType.WhitespaceToken);

        public Token(string text, TokenType type)
        {
            Text = text;
            Type = type;
        }

        public string Text { get; }

        public TokenType Type { get; }

        public override bool Equals(object obj)
        {
            return obj is Token token && Equals(token);
        }

        public bool Equals(Token other)
        {
            return string.Equals(Text, other.Text, StringComparison.Ordinal) && Type == other.Type;
        }

        public override int GetHashCode()
        {
            // Text is null in default(Token), so it hashes as 0; the text hash is multiplied by
            // 397 before being XORed with the kind.
            return ((Text != null ? Text.GetHashCode() : 0) * 397) ^ Type.GetHashCode();
        }
    }
}
