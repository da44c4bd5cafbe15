using System;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// The kinds of date and time patterns; editors combine them to say which they accept.
	/// </summary>
	[Flags]
	public enum DateTimePatternType
	{
		Unknown = 0,
		ShortDate = 1,
		LongDate = 2,
		ShortTime = 4,
		LongTime = 8
	}
}
