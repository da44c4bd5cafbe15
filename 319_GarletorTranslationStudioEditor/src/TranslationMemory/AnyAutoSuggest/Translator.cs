/*
 * Turns the current segment pair into AutoSuggest candidates by searching a project cascade of
 * translation providers. Translate builds a translation unit from the segment pair and search
 * settings from the project settings, then runs one masked search. It maps each hit to a
 * TranslationResult that holds the plain target text, the score and a match type. The match type
 * depends on the provider's method, the created-by-users preference and the score.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using LanguagePair = Garletor.LanguagePlatform.Core.LanguagePair;
using Segment = Garletor.LanguagePlatform.Core.Segment;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest
{
	public class Translator
	{
		private readonly IAnyAutoSuggestPreferences _preferences;

		public Translator(IAnyAutoSuggestPreferences preferences)
		{
			_preferences = preferences;
		}

		public List<TranslationResult> Translate(ProjectCascade cascade,
			ISegmentPair segmentPair,
			Language sourceLanguage,
			Language targetLanguage,
			ISettingsBundle projectSettings,
			IDocumentItemFactory itemFactory)
		{
			var translationUnit = CreateTranslationUnit(itemFactory, segmentPair, sourceLanguage, targetLanguage);
			var translationResults = new List<TranslationResult>();
			var searchSettings = CreateSearchSettings(projectSettings);

			// One unit and one mask entry are passed, so the results hold a single entry at index
			// 0 with the hits for this segment. A null or empty entry yields an empty list.
			var results = cascade.SearchTranslationUnitsMasked(searchSettings, new[] { translationUnit }, new[]{true});

			var result = results[0];
			if (result != null && result.Count > 0)
			{
				foreach (var sr in result)
				{
					// Each hit names the cascade entry it came from, and that entry's language
					// direction is used to decide the match type.
					var ld = cascade.CascadeEntries[sr.CascadeEntryIndex].TranslationProviderLanguageDirection;
					var translationResult = CreateTranslationResult(ld, sr);
					if (translationResult != null)
					{
						translationResults.Add(translationResult);
					}
				}
			}

			return translationResults;
		}

		private TranslationResult CreateTranslationResult(ITranslationProviderLanguageDirection ld,
			SearchResult sr)
		{
			Segment segment = null;
			// The proposal's target is preferred over the stored unit's target. A hit with neither
			// target is dropped: the method returns null, which Translate skips.
			if (sr.TranslationProposal != null && sr.TranslationProposal.TargetSegment != null)
			{
				segment = sr.TranslationProposal.TargetSegment;
			}
			else if (sr.MemoryTranslationUnit != null && sr.MemoryTranslationUnit.TargetSegment != null)
			{
				segment = sr.MemoryTranslationUnit.TargetSegment;
			}

			if (segment != null)
			{
				return new TranslationResult
				{
					Translation = segment.ToPlain(),
					Score = sr.ScoringResult.Match,
					MatchType = GetMatchType(ld, sr)
				};
			}

			return null;
		}

		private TranslationResultType GetMatchType(ITranslationProviderLanguageDirection ld,
			SearchResult sr)
		{
			// The order here is the reverse of CreateTranslationResult: the stored unit is used
			// first, and the proposal only when the stored unit is null.
			var tu = sr.MemoryTranslationUnit ?? sr.TranslationProposal;

			// Hits from a machine translation provider are classed as machine translation before
			// the creation user or the score is checked.
			if (ld.TranslationProvider.TranslationMethod == TranslationMethod.MachineTranslation)
			{
				return TranslationResultType.MachineTranslation;
			}

			// The preference is a comma-separated list whose entries are trimmed and compared
			// exactly with the creation user. For example, "MT!, Bot" matches "Bot" but not "bot".
			// An empty preference matches every user.
			if (string.IsNullOrWhiteSpace(_preferences.MachineTranslationCreatedByUsers) || _preferences.MachineTranslationCreatedByUsers
					.Split(',').Select(t => t.Trim())
					.Contains(tu.SystemFields.CreationUser))
			{
				return TranslationResultType.MachineTranslation;
			}

			// Example: a memory hit scoring 100, created by a user not in the list, is an exact
			// match; the same hit scoring 87 is fuzzy.
			return sr.ScoringResult.Match == 100 ? TranslationResultType.ExactTranslationMemoryMatch : TranslationResultType.FuzzyTranslationMemoryMatch;
		}

		private SearchSettings CreateSearchSettings(ISettingsBundle projectSettings)
		{
			var tmSettings = projectSettings.GetSettingsGroup<TranslationMemorySettings>();
			var sourceContentSettings = projectSettings.GetSettingsGroup<SourceContentSettings>();
			var searchSettings = tmSettings.CreateTranslationSearchSettings();
			// Legacy scoring is used whenever ICU tokenization is off in the source content
			// settings.
			searchSettings.AdvancedTokenizationLegacyScoring = !sourceContentSettings.EnableIcuTokenization;
			// Clearing the penalties means no penalty from the project's memory settings lowers
			// the scores reported here.
			searchSettings.Penalties?.Clear();
			return searchSettings;
		}

		private static TranslationUnit CreateTranslationUnit(IDocumentItemFactory f,
													  ISegmentPair segmentPair,
													  Language sourceLanguage,
													  Language targetLanguage)
		{
			var dp = f.CreateDocumentProperties();
			dp.SourceLanguage = sourceLanguage;
			dp.TargetLanguage = targetLanguage;
			var fileProperties = f.CreateFileProperties();

			var lp = new LanguagePair(sourceLanguage.CultureInfo, targetLanguage.CultureInfo);
			return TUConverter.BuildLinguaTranslationUnit(lp,
				dp,
				fileProperties,
				segmentPair,
				null, false, false, false);
		}
	}
}
