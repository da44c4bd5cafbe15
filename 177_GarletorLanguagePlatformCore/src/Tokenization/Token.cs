using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// A token of a tokenized segment: its text, its kind and where it stands in the segment.
	/// </summary>
	[DataContract]
	[KnownType(typeof(SimpleToken))]
	[KnownType(typeof(TagToken))]
	[KnownType(typeof(NumberToken))]
	[KnownType(typeof(MeasureToken))]
	[KnownType(typeof(DateTimeToken))]
	public abstract class Token : SegmentElement
	{
		protected Token()
		{
		}

		protected Token(string text)
		{
			Text = text;
		}

		[DataMember]
		public string Text { get; set; }

		/// <summary>
		/// The range of the segment this token covers.
		/// </summary>
		[DataMember]
		public SegmentRange Span { get; set; }

		public abstract TokenType Type { get; }

		public bool IsWhitespace => Type == TokenType.Whitespace;

		public bool IsPunctuation => Type == TokenType.GeneralPunctuation || Type == TokenType.OpeningPunctuation
			|| Type == TokenType.ClosingPunctuation;

		/// <summary>
		/// Words, abbreviations, acronyms and character sequences: what word counts and fuzzy
		/// matching count as words.
		/// </summary>
		public bool IsWord => Type == TokenType.Word || Type == TokenType.Abbreviation || Type == TokenType.CharSequence
			|| Type == TokenType.Acronym || Type == TokenType.AlphaNumeric || Type == TokenType.Uri;

		/// <summary>
		/// Tokens a translation carries over unchanged (tags, numbers, dates, variables...).
		/// </summary>
		public virtual bool IsPlaceable => false;

		/// <summary>
		/// Placeables whose value can be put into a translation in the document's form.
		/// </summary>
		public virtual bool IsSubstitutable => false;

		public override int GetWeakHashCode()
		{
			return Text == null ? 0 : Text.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Token other = obj as Token;
			return other != null && other.Type == Type && string.Equals(other.Text, Text, StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return GetWeakHashCode() ^ (int)Type;
		}

		public override string ToString()
		{
			return Text ?? string.Empty;
		}

		protected T CopySpanTo<T>(T token) where T : Token
		{
			token.Span = Span?.Duplicate();
			return token;
		}
	}
}
