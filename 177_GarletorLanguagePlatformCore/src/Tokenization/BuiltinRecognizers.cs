using System;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// The recognizers the tokenizer runs besides plain word breaking.
	/// </summary>
	[Flags]
	public enum BuiltinRecognizers
	{
		RecognizeNone = 0,
		RecognizeDates = 1,
		RecognizeTimes = 2,
		RecognizeNumbers = 4,
		RecognizeAcronyms = 8,
		RecognizeVariables = 16,
		RecognizeMeasurements = 32,
		RecognizeAlphaNumeric = 64,
		RecognizeAll = RecognizeDates | RecognizeTimes | RecognizeNumbers | RecognizeAcronyms | RecognizeVariables | RecognizeMeasurements | RecognizeAlphaNumeric
	}
}
