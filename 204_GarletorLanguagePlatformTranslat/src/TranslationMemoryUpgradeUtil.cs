using System.Globalization;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Brings a memory up to what this version of the program keeps, and tells what a memory lacks that an upgrade gives it.
	/// </summary>
	public static class TranslationMemoryUpgradeUtil
	{
		/// <summary>
		/// Indexes again the units of a file-based memory that were indexed with other tokenization settings than it
		/// has now, so that its searches find them as it would find new units. The caller saves the memory.
		/// </summary>
		public static void UpgradeTranslationMemory(IFileBasedTranslationMemory translationMemory)
		{
			if (translationMemory.ReindexRequired != true)
			{
				return;
			}

			var iterator = new RegularIterator(100);
			while (translationMemory.LanguageDirection.ReindexTranslationUnits(ref iterator))
			{
			}
		}

		/// <summary>
		/// True when a language of the memory writes no blanks between its words (Chinese, Japanese, Thai …) and the
		/// memory has no character-based fuzzy index on that side: its fuzzy matches and concordance for the language
		/// need the index that upgrading the memory builds.
		/// </summary>
		public static bool TranslationMemoryWithAsianLanguageRequiresUpgrade(ITranslationMemory translationMemory)
		{
			return translationMemory.SupportedLanguageDirections.Any(direction =>
				(!UsesBlanks(direction.SourceCulture) && (translationMemory.FuzzyIndexes & FuzzyIndexes.SourceCharacterBased) == 0)
				|| (!UsesBlanks(direction.TargetCulture) && (translationMemory.FuzzyIndexes & FuzzyIndexes.TargetCharacterBased) == 0));
		}

		/// <summary>
		/// True for a memory whose Asian-language side lacks the character-based index an upgrade builds, and for a
		/// file-based memory still on the legacy fragment alignment, which an upgrade brings to the current one.
		/// False for any other provider (null included).
		/// </summary>
		public static bool TranslationMemoryRequiresUpgradeOrFGASupportRecommended(ITranslationProvider translationProvider)
		{
			return translationProvider is ITranslationMemory translationMemory
				&& (TranslationMemoryWithAsianLanguageRequiresUpgrade(translationMemory)
					|| translationMemory is IFileBasedTranslationMemory fileBased && fileBased.FGASupport == FGASupport.Legacy);
		}

		/// <summary>True for a file-based memory whose units were indexed with other tokenization settings than it has now.</summary>
		public static bool TranslationMemoryRequiresReindex(ITranslationProvider translationProvider)
		{
			return translationProvider is IFileBasedTranslationMemory fileBased && fileBased.ReindexRequired == true;
		}

		/// <summary>The fewest units a translation model is built from (as the convert operation and the model job build it).</summary>
		private const int MinimumModelTranslationUnitCount = 1000;

		/// <summary>
		/// True for a file-based memory that aligns fragments, has enough units for a translation model and whose model
		/// is due (never built, or a tenth as many units or more added since).
		/// </summary>
		public static bool TranslationMemoryRequiresModelRebuild(ITranslationProvider translationProvider)
		{
			return translationProvider is IFileBasedTranslationMemory fileBased && AlignsFragments(fileBased)
				&& fileBased.GetTranslationUnitCount() >= MinimumModelTranslationUnitCount && fileBased.ShouldBuildModel;
		}

		/// <summary>True for a file-based memory that aligns fragments with its translation model and has units not aligned with it.</summary>
		public static bool TranslationMemoryRequiresAlignment(ITranslationProvider translationProvider)
		{
			return translationProvider is IFileBasedTranslationMemory fileBased && AlignsFragments(fileBased)
				&& fileBased.AlignerDefinition != null && fileBased.UnalignedTranslationUnitCount > 0;
		}

		private static bool AlignsFragments(IFileBasedTranslationMemory translationMemory)
		{
			return translationMemory.FGASupport == FGASupport.Automatic || translationMemory.FGASupport == FGASupport.NonAutomatic;
		}

		private static bool UsesBlanks(CultureInfo culture)
		{
			return culture == null || new Language(culture).UseBlankAsWordSeparator;
		}
	}
}
