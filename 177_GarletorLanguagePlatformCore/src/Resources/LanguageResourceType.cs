namespace Garletor.LanguagePlatform.Core.Resources
{
	/// <summary>
	/// The kinds of language resources a translation memory or the tokenizer can use. The values
	/// are stored with the resources; keep the numbers as they are.
	/// </summary>
	public enum LanguageResourceType
	{
		Undefined = 0,
		Variables = 1,
		Abbreviations = 2,
		OrdinalFollowers = 3,
		SegmentationRules = 4,
		Tokenizer = 5,
		Spellchecker = 6,
		LexiconLookup = 7,
		Thesaurus = 8,
		NumberFstEx = 9,
		MeasureFstEx = 10,
		CurrencyFstEx = 11,
		CurrencyFstMask = 12,
		DateTimeFstEx = 13,
		DateTimeFstEx32 = 14,
		DateTimeFstEx64 = 15,
		UserLanguageResource = 16,
		Unknown = 17,

		// The four date and time pattern resources under the names the date/time pattern computer
		// and the language resource editors give them.
		ShortDateFormats = DateTimeFstEx,
		LongDateFormats = DateTimeFstEx32,
		ShortTimeFormatsFST = DateTimeFstEx64,
		LongTimeFormatsFST = CurrencyFstMask,
		ShortTimeFormats = ShortTimeFormatsFST,
		LongTimeFormats = LongTimeFormatsFST,

		// The recognizer resources under the names the translation memory server's converters give them.
		NumberFSTEx = NumberFstEx,
		CurrencyFSTEx = CurrencyFstEx,
		MeasurementFSTEx = MeasureFstEx,
		ShortDateFSTEx = ShortDateFormats,
		LongDateFSTEx = LongDateFormats,
		ShortTimeFSTEx = ShortTimeFormatsFST,
		LongTimeFSTEx = LongTimeFormatsFST,

		// The recognizer resources under the names the translation memory manager's language resources views give
		// them.
		NumbersSeparators = NumberFstEx,
		Numbers = NumberFstEx,
		CurrencyFormats = CurrencyFstEx,
		MeasurementUnits = MeasureFstEx,
		DateFormats = ShortDateFormats,
		TimeFormats = ShortTimeFormatsFST
	}
}
