using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// A word, white space, punctuation or other token that carries no value of its own.
	/// </summary>
	[DataContract]
	public class SimpleToken : Token
	{
		[DataMember]
		private TokenType _type;

		public SimpleToken()
		{
		}

		public SimpleToken(string text, TokenType type)
			: base(text)
		{
			_type = type;
		}

		public override TokenType Type => _type;

		/// <summary>
		/// The stem of a word, where a stemmer ran; null otherwise.
		/// </summary>
		[DataMember]
		public string Stem { get; set; }

		public override bool IsPlaceable => _type == TokenType.Variable || _type == TokenType.Acronym
			|| _type == TokenType.Uri || _type == TokenType.AlphaNumeric || _type == TokenType.OtherTextPlaceable;

		public override bool IsSubstitutable => _type == TokenType.Variable || _type == TokenType.Acronym
			|| _type == TokenType.Uri || _type == TokenType.AlphaNumeric;

		public override SegmentElement Duplicate()
		{
			return CopySpanTo(new SimpleToken(Text, _type) { Stem = Stem });
		}

		public override void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor)
		{
			visitor.VisitSimpleToken(this);
		}
	}
}
