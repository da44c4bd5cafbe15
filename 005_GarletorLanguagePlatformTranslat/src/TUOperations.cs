using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemoryTools
{
	public class TUOperations
	{
		/// <summary>
		/// Makes the given search result ready for presentation to the user, by applying
		/// tokenization-preserving copy mechanics to the translation.
		/// </summary>
		/// <param name="searchResult">The input search result to process.</param>
		/// <param name="docSourceSegment">The source text to be translated.</param>
		/// <param name="searchSettings">Search settings (in case other than the defaults is required)</param>
		/// <see cref="CreateTranslationProposalAsync"/> for downsides.
		[System.Obsolete("Use CreateTranslationProposalAsync")]
		public static void CreateTranslationProposal(SearchResult searchResult, Segment docSourceSegment, SearchSettings searchSettings = null)
		{
			// Blocks the caller until the asynchronous version finishes, using the shared
			// LanguageRegistryApi instance's culture metadata manager.
			LegacyAsyncHelpers.WrapAsyncCode(() => CreateTranslationProposalAsync(searchResult, docSourceSegment, LanguageRegistryApi.Instance.CultureMetadataManager, searchSettings));
		}


		/// <summary>
		/// Makes the given search result ready for presentation to the user, by applying
		/// tokenization-preserving copy mechanics to the translation.
		/// </summary>
		/// <param name="searchResult">The input search result to process.</param>
		/// <param name="docSourceSegment">The source text to be translated.</param>
		/// <param name="searchSettings">Search settings (in case other than the defaults is required)</param>
		public static Task CreateTranslationProposalAsync(SearchResult searchResult, Segment docSourceSegment, ICultureMetadataManager cultureMetadataManager, SearchSettings searchSettings = null)
		{
			// A null settings argument falls back to a default SearchSettings, so callers may omit
			// it.
			if (null == searchSettings)
			{
				searchSettings = new SearchSettings();
			}

			Translator translator = new Translator(searchSettings, cultureMetadataManager);

			// Passing null as the last argument means no language tools are supplied here; the
			// translator works from the search settings and the culture metadata manager alone.
			return translator.CreateTranslationProposalAsync(searchResult, docSourceSegment, null);
		}

		/// <summary>
		/// Unlike the overload above, this returns a new SearchResult built from a single
		/// translation unit rather than changing a given one.
		/// </summary>
		public static async Task<SearchResult> CreateTranslationProposalAsync(TranslationUnit translatedSegment, Segment docSourceSegment, LanguageTools sourceLanguageTools, LanguageTools targetLanguageTools, SearchSettings searchSettings = null)
		{
			if (null == searchSettings)
			{
				searchSettings = new SearchSettings();
			}

			// Both tokenization contexts are awaited one after the other, source first, before the
			// translator is used. The culture metadata manager is taken from the source language
			// tools only.
			Translator translator = new Translator(searchSettings, sourceLanguageTools.CultureMetadataManager)
			{
				SourceTokenizationContext = await sourceLanguageTools.GetTokenizationContextAsync(),
                TargetTokenizationContext = await targetLanguageTools.GetTokenizationContextAsync()
			};

            return await translator.CreateTranslationProposalAsync(translatedSegment, docSourceSegment, sourceLanguageTools, targetLanguageTools);
		}
	}
}
