namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// The kinds of tokens the tokenizer produces.
	/// </summary>
	public enum TokenType
	{
		Unknown = 0,
		Word,
		Abbreviation,
		CharSequence,
		GeneralPunctuation,
		OpeningPunctuation,
		ClosingPunctuation,
		Whitespace,
		Tag,
		Date,
		Time,
		Variable,
		Number,
		Measurement,
		Acronym,
		Uri,
		OtherTextPlaceable,
		AlphaNumeric,
		/// <summary>
		/// A token of a kind the user's own recognizers define.
		/// </summary>
		UserDefined
	}
}
