/*
 * Serves one configured language pair over a compound provider by building a new cascade for each
 * search or import call, drawn from the inner provider's language directions that suit the
 * effective source language. The single-item and unmasked methods forward to the masked batch
 * methods. Those pick the effective source language and the provider penalty, then call
 * GetUsableLanguageDirections, which filters the candidates by the provider's language-pair usage
 * mode and orders them. Each chosen direction is wrapped in an
 * AnyTranslationProviderLanguageDirection and a CascadeEntry. Nothing is cached, so provider
 * settings are read again on every call.
 */
using System;
using System.Globalization;
using System.Linq;

using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Plugins.AnyTM.Interfaces;

namespace Garletor.TranslationStudio.Plugins.AnyTM;

internal class CompoundLanguageDirection : ITranslationProviderLanguageDirection
{
	/// <summary>
	/// Supplies everything the cascades are built from: Settings (usage mode, configured pairs,
	/// stop-on-results flag), ExcludeExactLanguage, SupportedLanguageDirections and InnerProvider.
	/// </summary>
	private readonly ICompoundTranslationProvider _translationProvider;

	/// <summary>
	/// The configured pair; its source is the fallback source language, and its cultures go to
	/// every wrapper and cascade even when the effective source differs.
	/// </summary>
	private readonly LanguagePair _languagePair;

	public CultureCode SourceLanguage => _languagePair.SourceCulture;

	public CultureCode TargetLanguage => _languagePair.TargetCulture;

	public ITranslationProvider TranslationProvider => _translationProvider;

	public CompoundLanguageDirection(ICompoundTranslationProvider translationProvider, LanguagePair languagePair)
	{
		_translationProvider = translationProvider;
		_languagePair = languagePair;
	}

	public bool CanReverseLanguageDirection => false;

	public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments) => SearchSegmentsMasked(settings, segments, null);

	/// <summary>
	/// Wraps the unit in a one-element array and returns element [0], so it relies on the batch
	/// call returning one result per input.
	/// </summary>
	public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit) => SearchTranslationUnitsMasked(settings, new[] { translationUnit }, null)[0];

	public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits) => SearchTranslationUnitsMasked(settings, translationUnits, null);

	public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings) => AddTranslationUnitsMasked(new[] { translationUnit }, settings, null)[0];

	public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings) => AddTranslationUnitsMasked(translationUnits, settings, null);

	public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings) => AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, null);

	public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit) => UpdateTranslationUnits(new[] { translationUnit })[0];

	public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
	{
		// The first unit alone fixes the source language for the whole batch, so an empty array
		// throws IndexOutOfRangeException; imports use no provider penalty (default 0).
		return CreateCurrentCascade(translationUnits[0], isUpdate: true).AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, mask);
	}

	public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
	{
		// Plain adds also pass isUpdate: true, so they pick the source language the same way as
		// updates.
		return CreateCurrentCascade(translationUnits[0], isUpdate: true).AddTranslationUnitsMasked(translationUnits, settings, mask);
	}

	public SearchResults SearchSegment(SearchSettings settings, Segment segment)
	{
		// Segment and text searches never inspect content: they use the configured source language
		// and leave the source-compatibility filter off.
		return CreateCurrentCascade((CultureInfo)SourceLanguage, onlyCompatibleLanguagePairs: false, settings).SearchSegment(settings, segment);
	}

	public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
	{
		return CreateCurrentCascade((CultureInfo)SourceLanguage, onlyCompatibleLanguagePairs: false, settings).SearchSegmentsMasked(settings, segments, mask);
	}

	public SearchResults SearchText(SearchSettings settings, string segment)
	{
		return CreateCurrentCascade((CultureInfo)SourceLanguage, onlyCompatibleLanguagePairs: false, settings).SearchText(settings, segment);
	}

	public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
	{
		// Searches pass isUpdate: false and take the penalty from the search settings.
		return CreateCurrentCascade(translationUnits[0], isUpdate: false, settings).SearchTranslationUnitsMasked(settings, translationUnits, mask);
	}

	public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
	{
		return CreateCurrentCascade(translationUnits[0], isUpdate: true).UpdateTranslationUnits(translationUnits);
	}

	private Cascade<CascadeEntry> CreateCurrentCascade(TranslationUnit tu, bool isUpdate, SearchSettings searchSettings)
	{
		return CreateCurrentCascade(tu, isUpdate, GetProviderPenalty(searchSettings));
	}

	private Cascade<CascadeEntry> CreateCurrentCascade(TranslationUnit tu, bool isUpdate, int providerPenalty = 0)
	{
		// A null result falls back to the configured source and turns the compatibility filter
		// off; a detected language turns it on.
		CultureInfo currentSegmentSourceLanguage = Utils.GetCurrentSegmentSourceLanguage(tu, isUpdate);
		CultureInfo effectiveSourceLanguage = currentSegmentSourceLanguage ?? ((CultureInfo)SourceLanguage);
		bool onlyCompatibleLanguagePairs = currentSegmentSourceLanguage != null;
		return CreateCurrentCascade(effectiveSourceLanguage, onlyCompatibleLanguagePairs, providerPenalty);
	}

	private Cascade<CascadeEntry> CreateCurrentCascade(CultureInfo effectiveSourceLanguage, bool onlyCompatibleLanguagePairs, SearchSettings searchSettings)
	{
		return CreateCurrentCascade(effectiveSourceLanguage, onlyCompatibleLanguagePairs, GetProviderPenalty(searchSettings));
	}

	private Cascade<CascadeEntry> CreateCurrentCascade(CultureInfo effectiveSourceLanguage, bool onlyCompatibleLanguagePairs, int providerPenalty = 0)
	{
		// The requested pair combines the effective source with the configured target, and it is
		// the goal used for filtering and scoring.
		LanguagePair requestedLanguageDirection = new LanguagePair((CultureCode)effectiveSourceLanguage, TargetLanguage);
		System.Collections.Generic.IEnumerable<ITranslationProviderLanguageDirection> usableLanguageDirections = GetUsableLanguageDirections(requestedLanguageDirection, onlyCompatibleLanguagePairs);
		// Entry order follows the list order; every entry carries the same penalty, and the
		// cascade keeps best matches only and honours StopSearchingWhenResultsFound.
		return new Cascade<CascadeEntry>((from ld in from ld in usableLanguageDirections
				select new AnyTranslationProviderLanguageDirection(_translationProvider, ld, _languagePair)
			select new CascadeEntry(ld, providerPenalty)), _translationProvider.Settings.StopSearchingWhenResultsFound, bestMatchesOnly: true, _languagePair.SourceCulture, _languagePair.TargetCulture);
	}

	private bool IsLanguageDirectionUsable(LanguagePair requestedLanguageDirection, LanguagePair languageDirection)
	{
		// SpecificLanguagePairs accepts only exact members of the configured list;
		// OnlyCompatibleLanguagePairs requires both cultures to be compatible and then applies
		// ExcludeExactLanguage; any other mode applies only ExcludeExactLanguage.
		if (_translationProvider.Settings.LanguagePairUsage == Garletor.TranslationStudio.Plugins.AnyTM.ServerBased.ServerBasedTMLanguagePairUsage.SpecificLanguagePairs)
		{
			return _translationProvider.Settings.LanguagePairs.FirstOrDefault((LanguagePair lp) => languageDirection.Equals(lp)) != null;
		}
		if (_translationProvider.Settings.LanguagePairUsage == Garletor.TranslationStudio.Plugins.AnyTM.ServerBased.ServerBasedTMLanguagePairUsage.OnlyCompatibleLanguagePairs)
		{
			if (!requestedLanguageDirection.SourceCulture.AreCompatible(languageDirection.SourceCulture) || !requestedLanguageDirection.TargetCulture.AreCompatible(languageDirection.TargetCulture))
			{
				return false;
			}
			if (_translationProvider.ExcludeExactLanguage)
			{
				return !requestedLanguageDirection.Equals(languageDirection);
			}
			return true;
		}
		if (_translationProvider.ExcludeExactLanguage)
		{
			return !requestedLanguageDirection.Equals(languageDirection);
		}
		return true;
	}

	private System.Collections.Generic.IEnumerable<ITranslationProviderLanguageDirection> GetUsableLanguageDirections(LanguagePair requestedLanguageDirection, bool onlyCompatibleLanguagePairs)
	{
		System.Collections.Generic.List<ITranslationProviderLanguageDirection> list = new System.Collections.Generic.List<ITranslationProviderLanguageDirection>();
		// Here the configured pairs are kept in their listed order, are checked only with the
		// inner provider's SupportsLanguageDirection, and are not scored or sorted.
		if (_translationProvider.Settings.LanguagePairUsage == Garletor.TranslationStudio.Plugins.AnyTM.ServerBased.ServerBasedTMLanguagePairUsage.SpecificLanguagePairs)
		{
			foreach (LanguagePair languagePair in _translationProvider.Settings.LanguagePairs)
			{
				if (_translationProvider.InnerProvider.SupportsLanguageDirection(languagePair))
				{
					list.Add(_translationProvider.InnerProvider.GetLanguageDirection(languagePair));
				}
			}
		}
		else
		{
			foreach (LanguagePair supportedLanguageDirection in _translationProvider.SupportedLanguageDirections)
			{
				if (IsLanguageDirectionUsable(requestedLanguageDirection, supportedLanguageDirection))
				{
					list.Add(_translationProvider.InnerProvider.GetLanguageDirection(supportedLanguageDirection));
				}
			}
			// Sort the language pairs with best matching one first.
			list.Sort((ITranslationProviderLanguageDirection ld1, ITranslationProviderLanguageDirection ld2) =>
			{
				var lp1Score = GetScore(new LanguagePair(ld1.SourceLanguage, ld1.TargetLanguage), requestedLanguageDirection);
				var lp2Score = GetScore(new LanguagePair(ld2.SourceLanguage, ld2.TargetLanguage), requestedLanguageDirection);
				// reverse sort
				return -lp1Score.CompareTo(lp2Score);
			});
		}

		// Applies in both modes, specific pairs included; with the filter on, directions whose
		// source culture is incompatible with the requested source are dropped after sorting.
		return list.Where((ld) => !onlyCompatibleLanguagePairs || ((CultureInfo)ld.SourceLanguage).AreCompatible(requestedLanguageDirection.SourceCulture));
	}

	/// <summary>
	/// Target weighs more than source: exact 4 or compatible 1, plus source exact 2 or compatible
	/// 1, maximum 6. An exact target with an unrelated source scores 4, which beats a compatible
	/// target with an exact source at 1+2=3.
	/// </summary>
	private int GetScore(LanguagePair lp, LanguagePair goal)
	{
		var score = 0;
		if (lp.TargetCulture.Equals(goal.TargetCulture))
		{
			score += 4;
		}
		else if (lp.TargetCulture.AreCompatible(goal.TargetCulture))
		{
			score++;
		}

		if (lp.SourceCulture.Equals(goal.SourceCulture))
		{
			score += 2;
		}
		else if (lp.SourceCulture.AreCompatible(goal.SourceCulture))
		{
			score++;
		}

		return score;
	}

	private int GetProviderPenalty(SearchSettings searchSettings)
	{
		// With no provider penalty in the settings, FindPenalty yields null and the penalty is 0.
		var providerPenalty = searchSettings.FindPenalty(PenaltyType.ProviderPenalty);
		return providerPenalty?.Malus ?? 0;
	}
}
