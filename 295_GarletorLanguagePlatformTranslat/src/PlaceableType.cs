namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// What a placeable is: a tag, or a token of one of the recognized kinds (as the tokenizer names
	/// them, see <see cref="Core.Tokenization.TokenType"/>). The server names placeables the same way.
	/// </summary>
	public enum PlaceableType
	{
		None,
		Tag,
		TextPlaceholder,
		LockedContent,
		Date,
		Time,
		Variable,
		Number,
		Measurement,
		Acronym,
		Uri,
		AlphaNumeric
	}
}
