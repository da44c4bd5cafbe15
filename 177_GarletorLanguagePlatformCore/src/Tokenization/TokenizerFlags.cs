using System;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// Where the tokenizer breaks words apart.
	/// </summary>
	[Flags]
	public enum TokenizerFlags
	{
		NoFlags = 0,
		BreakOnHyphen = 1,
		BreakOnDash = 2,
		BreakOnApostrophe = 4,
		DefaultFlags = BreakOnHyphen | BreakOnDash,
		AllFlags = BreakOnHyphen | BreakOnDash | BreakOnApostrophe
	}
}
