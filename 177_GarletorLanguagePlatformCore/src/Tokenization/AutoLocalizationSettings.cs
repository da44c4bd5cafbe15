namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// How recognized dates, times, numbers, currencies and measurements of a match are written in the
	/// target language: the patterns and separators to use, and which recognizers are not to substitute.
	/// </summary>
	public class AutoLocalizationSettings
	{
		public string LongDatePattern { get; set; }

		public string ShortDatePattern { get; set; }

		public string LongTimePattern { get; set; }

		public string ShortTimePattern { get; set; }

		public UnitSeparationMode UnitSeparationMode { get; set; }

		public char? UnitSeparator { get; set; }

		public LocalizationParametersSource LocalizationParametersSource { get; set; }

		/// <summary>
		/// The recognizers whose placeables are left as the memory has them.
		/// </summary>
		public BuiltinRecognizers DisableAutoSubstitution { get; set; }

		public string NumberGroupSeparator { get; set; }

		public string NumberDecimalSeparator { get; set; }

		public string CurrencyGroupSeparator { get; set; }

		public string CurrencyDecimalSeparator { get; set; }

		public CurrencySymbolPosition? CurrencySymbolPosition { get; set; }

		public bool FormatCurrencyPositionUniformly { get; set; }

		public bool FormatCurrencySeparatorsUniformly { get; set; }

		public bool FormatDateTimeUniformly { get; set; }

		public bool FormatNumberSeparatorsUniformly { get; set; }
	}
}
