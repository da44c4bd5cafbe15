using System;

namespace Garletor.Core.LanguageProcessing.Tokenization.Transducer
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
