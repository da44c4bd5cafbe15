using System.Collections.Generic;
using System.Globalization;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Core.LanguageProcessing.Tokenization.Transducer;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The language resources a language has when a memory keeps none of its own: its culture's date and time patterns,
	/// classed as the date/time recognizer classes them, its culture's number separators and its currency. The program holds no word
	/// lists or measurement unit labels of its own, so a default bundle has none.
	/// </summary>
	public class DefaultLanguageResourceProvider
	{
		public LanguageResourceBundle GetDefaultLanguageResources(CultureInfo culture)
		{
			var bundle = new LanguageResourceBundle(new CultureCode(culture));
			foreach (var resource in DateTimePatternComputer.GetDateTimeLanguageResources(culture, null, null, false))
			{
				bundle[resource.Item3] = resource.Item4.Patterns;
			}
			bundle.NumbersSeparators = GetDefaultNumberSeparators(culture);
			bundle.MeasurementUnits = new Dictionary<string, CustomUnitDefinition>();
			// The culture's currency symbol, before its amount where its positive pattern puts it first (even patterns),
			// with a space between them where the pattern has one (patterns 2 and 3).
			int pattern = culture.NumberFormat.CurrencyPositivePattern;
			bundle.CurrencyFormats = new List<CurrencyFormat>
			{
				new CurrencyFormat
				{
					Symbol = culture.NumberFormat.CurrencySymbol,
					CurrencySymbolPositions = pattern % 2 == 0
						? new List<CurrencySymbolPosition> { CurrencySymbolPosition.PreSeparator, CurrencySymbolPosition.Start }
						: new List<CurrencySymbolPosition> { CurrencySymbolPosition.Start, CurrencySymbolPosition.PreSeparator },
					Separators = pattern >= 2 ? new List<char> { ' ' } : new List<char>()
				}
			};
			return bundle;
		}

		/// <summary>The culture's own number separators (its group and decimal separators).</summary>
		public List<SeparatorCombination> GetDefaultNumberSeparators(CultureInfo culture)
		{
			return new List<SeparatorCombination>
			{
				new SeparatorCombination(culture.NumberFormat.NumberGroupSeparator, culture.NumberFormat.NumberDecimalSeparator, false)
			};
		}
	}
}
