using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository.Implementation
{
	/// <summary>
	/// What a language resource group may hold for a language.
	/// </summary>
	internal static class LanguageResourceGroupInfo
	{
		/// <summary>
		/// Whether a group can set the resource of this type for a language over the built-in one: the word lists
		/// (variables, abbreviations, ordinal followers), the segmentation rules and the recognizers' formats
		/// (numbers, currencies, measurements, dates and times). The tokenizer, spell checking, lexicon and thesaurus
		/// resources are the language's own.
		/// </summary>
		public static bool IsResourceTypeOverridable(LanguageResourceType resourceType)
		{
			switch (resourceType)
			{
				case LanguageResourceType.Variables:
				case LanguageResourceType.Abbreviations:
				case LanguageResourceType.OrdinalFollowers:
				case LanguageResourceType.SegmentationRules:
				case LanguageResourceType.NumbersSeparators:
				case LanguageResourceType.CurrencyFormats:
				case LanguageResourceType.MeasurementUnits:
				case LanguageResourceType.ShortDateFormats:
				case LanguageResourceType.LongDateFormats:
				case LanguageResourceType.ShortTimeFormatsFST:
				case LanguageResourceType.LongTimeFormatsFST:
					return true;
				default:
					return false;
			}
		}
	}
}
