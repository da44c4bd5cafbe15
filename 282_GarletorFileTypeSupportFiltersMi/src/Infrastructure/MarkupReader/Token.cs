/*
 * Defines an immutable pair of text and type that the tokenizer emits, plus predefined tokens for
 * fixed markup pieces such as '<', '</', '>', '/>', '=', the quote and single whitespace
 * characters. Equality compares text and type, except that every token with null or empty text
 * equals every other such token. The private helpers only turn character lists into strings for
 * the static fields.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader
{
	[DebuggerDisplay("{Text} {Type}")]
	public struct Token : IEquatable<Token>
	{
		private readonly string _text;

		private readonly TokenType _type;

		public static readonly Token StartTagToken = EntityToken(T('<'), TokenType.StartTagToken);

		public static readonly Token StartOfEndTagToken = EntityToken(T('<', '/'), TokenType.StartOfEndTagToken);

		public static readonly Token EndTagToken = EntityToken(T('>'), TokenType.EndTagToken);

		public static readonly Token EqualsToken = EntityToken(T('='), TokenType.EqualSymbolToken);

		/// <summary>
		/// QuoteToken carries QuoteToken as its type, so it compares equal to tokens the
		/// tokenizer emits with TokenType.QuoteToken.
		/// </summary>
		public static readonly Token QuoteToken = EntityToken(T('"'), TokenType.QuoteToken);

		public static readonly Token EndEmptyToken = EntityToken(T('/', '>'), TokenType.EndOfEmptyTagToken);

		public static readonly Token TabToken = EntityToken(T('\t'), TokenType.TabToken);

		public static readonly Token CarriageReturnToken = EntityToken(T('\r'), TokenType.CarriageReturnToken);

		public static readonly Token LineFeedToken = EntityToken(T('\n'), TokenType.LineFeedToken);

		public static readonly Token WhiteSpaceToken = EntityToken(T(' '), TokenType.WhitespaceToken);

		/// <summary>
		/// Both processing-instruction delimiters share one type, so only their texts '&lt;?' and
		/// '?&gt;' tell them apart.
		/// </summary>
		public static readonly Token ProcessingInstructionStartToken =
			EntityToken(ConvertArrayOfCharsToString('<', '?'), TokenType.ProcessingInstructionToken);

		public static readonly Token ProcessingInstructionEndToken =
			EntityToken(ConvertArrayOfCharsToString('?', '>'), TokenType.ProcessingInstructionToken);

		public string Text { get
			{
				return _text;
			}
		}

		public TokenType Type { get
			{
				return _type;
			}
		}

		/// <summary>
		/// Text may be null; such a token counts as empty in Equals and GetHashCode.
		/// </summary>
		public Token(string text, TokenType type)
		{
			_text = text;

			_type = type;
		}


		public override bool Equals(object obj)
		{
			// Any non-Token argument, including null, is unequal.
			if (!(obj is Token)) return false;

			var token = (Token)obj;

			return Equals(token);
		}

		public bool Equals(Token other)
		{
			// Non-empty text is compared ordinally. A '>' token of type EndTagToken equals
			// Token.EndTagToken, but a '>' of any other type does not.
			return !IsEmpty() ? _text.Equals(other._text) && _type == other._type : other.IsEmpty();
		}

		/// <summary>
		/// A null or empty text hashes to one value whatever the type, matching Equals.
		/// </summary>
		public override int GetHashCode()
		{
			if (IsEmpty()) return 0;

			var hash = 19;

			hash = hash * 29 + _text.GetHashCode();

			hash = hash * 29 + _type.GetHashCode();

			return hash;
		}

		private bool IsEmpty()
		{
			return String.IsNullOrEmpty(_text);
		}

		private static Token EntityToken(string text, TokenType type)
		{
			return new Token(TokenText(text).ToString(), type);
		}

		private static StringBuilder TokenText(string text)
		{
			return new StringBuilder(text);
		}

		private static string T(params char[] characters)
		{
			return new StringBuilder().Append(characters).ToString();
		}

		private static string ConvertArrayOfCharsToString(params char[] characters)
		{
			var builder = new StringBuilder();

			builder.Append(characters);

			return builder.ToString();
		}
	}
}
