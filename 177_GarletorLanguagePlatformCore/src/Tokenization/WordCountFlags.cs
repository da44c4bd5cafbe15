using System;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// How words are counted: where words break, and whether tags, placeables and white space count.
	/// </summary>
	[Flags]
	public enum WordCountFlags
	{
		NoFlags = 0,
		BreakOnHyphen = 1,
		BreakOnDash = 2,
		BreakOnApostrophe = 4,
		BreakOnTag = 8,
		CountTags = 16,
		CountPlaceables = 32,
		CountWhitespace = 64,
		DefaultFlags = BreakOnHyphen | BreakOnDash | BreakOnTag | CountPlaceables,
		AllFlags = BreakOnHyphen | BreakOnDash | BreakOnApostrophe | BreakOnTag | CountTags | CountPlaceables | CountWhitespace
	}
}
