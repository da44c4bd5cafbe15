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
					.Sum(fragment => fragment.SourceFeatureCount));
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

		/// <summary>
		/// The providers of the project's cascades (its own and its language directions'), each once (by its URI), with
		/// the translation units of a file-based memory; -1 where the count can't be had (another provider, or a memory
		/// that doesn't open).
		/// </summary>
		public static Dictionary<ITranslationProviderItem, int> GetUniqueProvidersWithUnitCount(IProject project, ILogger logger)
		{
			var providers = new Dictionary<ITranslationProviderItem, int>();
			var uris = new HashSet<Uri>();
			var cascades = new[] { project.CascadeItem }.Concat(project.LanguageDirections.Select(direction => direction.CascadeItem));
			foreach (var entry in cascades.Where(cascade => cascade != null).SelectMany(cascade => cascade.CascadeEntryItems))
			{
				foreach (var item in new[] { entry.MainTranslationProviderItem }.Concat(entry.ProjectTranslationProviderItems))
				{
					if (item?.Uri != null && uris.Add(item.Uri))
					{
						providers.Add(item, GetUnitCount(item.Uri, logger));
					}
				}
			}
			return providers;
		}

		/// <summary>
		/// The id telemetry reports for a provider: its URI scheme (never its path or server); null without a URI.
		/// </summary>
		public static string GetProviderId(Uri uri)
		{
			return uri?.Scheme;
		}

		private static int GetUnitCount(Uri uri, ILogger logger)
		{
			if (!FileBasedTranslationMemory.IsFileBasedTranslationMemory(uri))
			{
				return -1;
			}
			try
			{
				return new FileBasedTranslationMemory(FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(uri)).GetTranslationUnitCount();
			}
			catch (Exception e)
			{
				logger?.LogWarning(e, "The units of {0} can't be counted", uri);
				return -1;
			}
		}
	}
}
