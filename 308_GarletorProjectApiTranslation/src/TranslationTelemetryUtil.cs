using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.Translation
{
	/// <summary>
	/// The counts and names a translation lookup's telemetry reports for each cascade entry it used.
	/// </summary>
	public static class TranslationTelemetryUtil
	{
		/// <summary>
		/// The words of the searched segment, from its tokens (tokenized in the cascade's source language if the search
		/// left none).
		/// </summary>
		public static int GetWordCount(Segment segment, ProjectCascade cascade)
		{
			if (segment == null)
			{
				return 0;
			}
			var tokens = segment.Tokens ?? new Tokenizer(cascade.SourceLanguage).Tokenize(segment);
			return new WordCounts(tokens).Words;
		}

		/// <summary>
		/// The source words covered by the fragment matches of the cascade entry that meet the project's minimum
		/// fragment lengths.
		/// </summary>
		public static int GetFragmentWordCount(SearchResultsMerged mergedResults, int cascadeIndex, TranslationMemorySettings tmSettings)
		{
			var collections = (mergedResults as SegmentAndSubsegmentSearchResultsMerged)?.SubsegmentSearchResultsCollectionList;
			if (collections == null)
			{
				return 0;
			}
			return collections.Where(collection => collection?.ResultsPerFragment != null)
				.Sum(collection => collection.ResultsPerFragment
					.Where(fragment => fragment.Any(result => result.CascadeEntryIndex == cascadeIndex &&
						SubsegmentMatchUtil.MatchesUserPreferenceConditions(collection.SourceSegment, fragment, result, tmSettings)))
					.Sum(fragment => (int)fragment.SourceFeatureCount));
		}

		/// <summary>
		/// The words the fuzzy match repair changed in the best match of the cascade entry.
		/// </summary>
		public static int GetMatchRepairWordCount(SearchResultsMerged mergedResults, int cascadeIndex)
		{
			var best = mergedResults?.Results?.FirstOrDefault(result => result.CascadeEntryIndex == cascadeIndex);
			return MatchRepairUtil.GetMatchRepairWordCounts(best)?.RepairedWordCount ?? 0;
		}

		/// <summary>
		/// The provider's id (its URI scheme) and name (the type name of the provider UI that supports the URI, or the
		/// scheme).
		/// </summary>
		public static (string, string) GetTranslationProviderIdAndName(Uri uri, IList<ITranslationProviderWinFormsUI> providerUis, ILogger logger)
		{
			var id = uri?.Scheme ?? "Not Specified";
			foreach (var providerUi in providerUis ?? Array.Empty<ITranslationProviderWinFormsUI>())
			{
				try
				{
					if (uri != null && providerUi.SupportsTranslationProviderUri(uri))
					{
						return (id, providerUi.TypeName);
					}
				}
				catch (Exception e)
				{
					logger?.LogWarning(e, "The provider UI {0} failed to check the URI", providerUi.GetType().FullName);
				}
			}
			return (id, id);
		}
	}
}
