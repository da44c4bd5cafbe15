namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// A visitor for segment elements.
	/// </summary>
	public interface ISegmentElementVisitor
	{
		/// <summary>
		/// Visits the text.
		/// </summary>
		/// <param name="text">The text.</param>
		void VisitText(Text text);
		/// <summary>
		/// Visits the tag.
		/// </summary>
		/// <param name="tag">The tag.</param>
		void VisitTag(Tag tag);
		/// <summary>
		/// Visits the date time token.
		/// </summary>
		/// <param name="token">The token.</param>
		void VisitDateTimeToken(Tokenization.DateTimeToken token);
		/// <summary>
		/// Visits the number token.
		/// </summary>
		/// <param name="token">The token.</param>
		void VisitNumberToken(Tokenization.NumberToken token);
		/// <summary>
		/// Visits the measure token.
		/// </summary>
		/// <param name="token">The token.</param>
		void VisitMeasureToken(Tokenization.MeasureToken token);
		/// <summary>
		/// Visits the simple token.
		/// </summary>
		/// <param name="token">The token.</param>
		void VisitSimpleToken(Tokenization.SimpleToken token);
		/// <summary>
		/// Visits the tag token.
		/// </summary>
		/// <param name="token">The token.</param>
		void VisitTagToken(Tokenization.TagToken token);
	}
}
