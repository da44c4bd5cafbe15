/*
 * Serves one requested language pair by sending each add, update or search to a cascade built over
 * the inner translation memory's language directions. Every call builds a fresh cascade and picks
 * a source language: from the first translation unit when one is given, otherwise the requested
 * source. It collects the inner directions the settings allow and wraps each so it reports the
 * outer provider and requested pair. It attaches the provider penalty taken from the search
 * settings, or 0 for add and update calls. Outside the specific-pairs mode the directions are
 * ordered by how closely they match the requested pair, and the stop flag given at construction
 * goes to every cascade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Settings;

namespace Garletor.TranslationStudio.Plugins.AnyTM.ServerBased
{
    class CompoundLanguageDirection : ITranslationProviderLanguageDirection
    {
        private readonly IAnyServerBasedTMProvider _anyTM;
        private readonly LanguagePair _languagePair;
        /// <summary>
        /// Handed unchanged to each cascade built here.
        /// </summary>
        private readonly bool _stopWhenSearchResultsFound;

        public CompoundLanguageDirection(IAnyServerBasedTMProvider anyTM, LanguagePair languagePair, bool stopWhenSearchResultsFound)
        {
            _anyTM = anyTM;
            _languagePair = languagePair;
            _stopWhenSearchResultsFound = stopWhenSearchResultsFound;
        }

        #region ITranslationProviderLanguageDirection members

        public CultureInfo SourceLanguage
        {
            get { return _languagePair.SourceCulture; }
        }

        public CultureInfo TargetLanguage
        {
            get { return _languagePair.TargetCulture; }
        }

        public ITranslationProvider TranslationProvider
        {
            get { return _anyTM; }
        }

        #endregion

        #region ITranslationMemoryLanguageDirection members which passthrough to inner ITMLD
        /// <summary>
        /// Always false, whatever the inner directions support.
        /// </summary>
        public bool CanReverseLanguageDirection
        {
            get { return false; }
        }

        public ImportResult[] AddOrUpdateTranslationUnits(
            TranslationUnit[] translationUnits,
            int[] previousTranslationHashes,
            ImportSettings settings)
        {
            // Only the first unit picks the source language and so the set of inner directions,
            // and later units in the array go to the same cascade. An empty array throws
            // IndexOutOfRangeException here.
            var tu = translationUnits[0];
            // Writes pass true for isUpdate and no search settings, so the provider penalty
            // defaults to 0.
            return CreateCurrentCascade(tu, true).AddOrUpdateTranslationUnits(translationUnits, previousTranslationHashes, settings);
        }

        public ImportResult[] AddOrUpdateTranslationUnitsMasked(
            TranslationUnit[] translationUnits,
            int[] previousTranslationHashes,
            ImportSettings settings,
            bool[] mask)
        {
            var tu = translationUnits[0];
            return CreateCurrentCascade(tu, true).AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, mask);
        }

        public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
        {
            return CreateCurrentCascade(translationUnit, true).AddTranslationUnit(translationUnit, settings);
        }

        public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
        {
            var tu = translationUnits[0];
            return CreateCurrentCascade(tu, true).AddTranslationUnits(translationUnits, settings);
        }

        public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
        {
            var tu = translationUnits[0];
            return CreateCurrentCascade(tu, true).AddTranslationUnitsMasked(translationUnits, settings, mask);
        }

        public SearchResults SearchSegment(SearchSettings settings, Segment segment)
        {
            // Plain segment searches have no unit to read a language from, so the requested source
            // is used and onlyCompatibleLanguagePairs is false, leaving the final source filter
            // off.
            return CreateCurrentCascade(SourceLanguage, false, settings).SearchSegment(settings, segment);
        }

        public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
        {
            return CreateCurrentCascade(SourceLanguage, false, settings).SearchSegments(settings, segments);
        }

        public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
        {
            return CreateCurrentCascade(SourceLanguage, false, settings).SearchSegmentsMasked(settings, segments, mask);
        }

        public SearchResults SearchText(SearchSettings settings, string segment)
        {
            return CreateCurrentCascade(SourceLanguage, false, settings).SearchText(settings, segment);
        }

        public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
        {
            // A single-unit search reads its language from that unit with isUpdate false, and
            // takes the penalty from the settings.
            return CreateCurrentCascade(translationUnit, false, settings).SearchTranslationUnit(settings, translationUnit);
        }

        public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
        {
            // As with the writes, the first unit decides the cascade for the whole array.
            var tu = translationUnits[0];
            return CreateCurrentCascade(tu, false, settings).SearchTranslationUnits(settings, translationUnits);
        }

        public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
        {
            var tu = translationUnits[0];
            return CreateCurrentCascade(tu, false, settings).SearchTranslationUnitsMasked(settings, translationUnits, mask);
        }

        public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
        {
            return CreateCurrentCascade(translationUnit, true).UpdateTranslationUnit(translationUnit);
        }

        public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
        {
            var tu = translationUnits[0];
            return CreateCurrentCascade(tu, true).UpdateTranslationUnits(translationUnits);
        }
        #endregion

        /// <summary>
        /// Adds the provider penalty from the search settings; the overload it calls does the
        /// language work.
        /// </summary>
        private Cascade<CascadeEntry> CreateCurrentCascade(TranslationUnit tu, bool isUpdate, SearchSettings searchSettings)
        {
            return CreateCurrentCascade(tu, isUpdate, GetProviderPenalty(searchSettings));
        }

        private Cascade<CascadeEntry> CreateCurrentCascade(TranslationUnit tu, bool isUpdate, int providerPenalty = 0)
        {
            // When Utils yields a language, it replaces the requested source and switches on the
            // filter that keeps only inner directions whose source is compatible with it. When it
            // yields null, the requested source is used and that filter is off.
            var tuLang = Utils.GetCurrentSegmentSourceLanguage(tu, isUpdate);
            CultureInfo effectiveSourceLanguage = tuLang ?? SourceLanguage;
            return CreateCurrentCascade(effectiveSourceLanguage, tuLang != null, providerPenalty);
        }

        private Cascade<CascadeEntry> CreateCurrentCascade(CultureInfo effectiveSourceLanguage, bool onlyCompatibleLanguagePairs, SearchSettings searchSettings)
        {
            return CreateCurrentCascade(effectiveSourceLanguage, onlyCompatibleLanguagePairs, GetProviderPenalty(searchSettings));
        }

        private Cascade<CascadeEntry> CreateCurrentCascade(CultureInfo effectiveSourceLanguage, bool onlyCompatibleLanguagePairs, int providerPenalty = 0)
        {
            // The target always comes from the requested pair; only the source can vary.
            var usableLanguageDirections = GetUsableLanguageDirections(new LanguagePair(effectiveSourceLanguage, TargetLanguage), onlyCompatibleLanguagePairs);

            // Every entry gets the same penalty, so a provider penalty with Malus 5 gives each
            // inner direction 5. The cascade itself is told the requested cultures, not the
            // effective source.
            Cascade<CascadeEntry> cascade = new Cascade<CascadeEntry>(
                usableLanguageDirections.Select(ld => new AnyTranslationProviderLanguageDirection(_anyTM, ld, _languagePair))
                    .Select(ld => new CascadeEntry(ld, providerPenalty)),
                _stopWhenSearchResultsFound, true, _languagePair.SourceCulture, _languagePair.TargetCulture);

            return cascade;
        }

        /// <summary>
        /// Test whether this particular language direction can be used for searching, based on the configuration
        /// of the whole AnyTM and the requested language pair.
        /// </summary>
        /// <param name="requestedLanguageDirection">The LanguagePair the user requested</param>
        /// <param name="languageDirection">Some LanguagePair, typically one of the inner LanguagePairs</param>
        /// <returns>True if the language direction can be used for searching, false otherwise</returns>
        private bool IsLanguageDirectionUsable(LanguagePair requestedLanguageDirection, LanguagePair languageDirection)
        {
            if (_anyTM.Settings.LanguagePairUsage == ServerBasedTMLanguagePairUsage.SpecificLanguagePairs)
            {
                return _anyTM.Settings.LanguagePairs.FirstOrDefault(lp => languageDirection.Equals(lp)) != null;
            }
            else if (_anyTM.Settings.LanguagePairUsage == ServerBasedTMLanguagePairUsage.CompatibleLanguagePairs)
            {
                // Compatible mode needs both source and target compatible with the requested ones,
                // and with ExcludeExactLanguage set it drops a direction equal to the requested
                // pair.
                return requestedLanguageDirection.SourceCulture.AreCompatible(languageDirection.SourceCulture)
                    && requestedLanguageDirection.TargetCulture.AreCompatible(languageDirection.TargetCulture)
                    && !(_anyTM.ExcludeExactLanguage && requestedLanguageDirection.Equals(languageDirection));
            }
            else // AllLanguagePairs
            {
                // All-pairs mode keeps every inner direction except the exact requested pair when
                // ExcludeExactLanguage is set.
                return !(_anyTM.ExcludeExactLanguage && requestedLanguageDirection.Equals(languageDirection));
            }
        }

        private IEnumerable<ITranslationProviderLanguageDirection> GetUsableLanguageDirections(LanguagePair requestedLanguageDirection, bool onlyCompatibleLanguagePairs)
        {
            var ret = new List<ITranslationProviderLanguageDirection>();

            // Specific mode takes the configured pairs in listed order and skips those the inner
            // provider does not support. It does not test them against the requested pair or sort
            // them.
            if (_anyTM.Settings.LanguagePairUsage == ServerBasedTMLanguagePairUsage.SpecificLanguagePairs)
            {
                foreach (var lp in _anyTM.Settings.LanguagePairs)
                {
                    if (_anyTM.InnerProvider.SupportsLanguageDirection(lp))
                    {
                        ret.Add(_anyTM.InnerProvider.GetLanguageDirection(lp));
                    }
                }
            }
            else
            {
                // The other modes start from every direction the inner memory lists and keep those
                // IsLanguageDirectionUsable accepts.
                foreach (var lp in _anyTM.InnerTm.SupportedLanguageDirections)
                {
                    if (IsLanguageDirectionUsable(requestedLanguageDirection, lp))
                        ret.Add(_anyTM.InnerProvider.GetLanguageDirection(lp));
                }

                // The negated comparison sorts by GetScore from high to low, so an exact match
                // scoring 6 comes before target-only matches scoring 4 or 5. List.Sort is not
                // stable, so directions with equal scores may come in any order.
                ret.Sort((ITranslationProviderLanguageDirection ld1, ITranslationProviderLanguageDirection ld2) =>
                {
                    int score1 = GetScore(new LanguagePair(ld1.SourceLanguage, ld1.TargetLanguage), requestedLanguageDirection);
                    int score2 = GetScore(new LanguagePair(ld2.SourceLanguage, ld2.TargetLanguage), requestedLanguageDirection);
                    return -score1.CompareTo(score2);
                });
            }

            // This source filter runs after sorting and in every mode, and it is lazy: it is
            // applied only when the cascade enumerates the sequence.
            return ret.Where(ld => !onlyCompatibleLanguagePairs || ld.SourceLanguage.AreCompatible(requestedLanguageDirection.SourceCulture));
        }

        /// <summary>
        /// Target counts more than source: an equal target adds 4 and a compatible one 1, an equal
        /// source adds 2 and a compatible one 1. Equality is tested first, so an equal culture
        /// never also scores as compatible. For goal en-US→de-DE, a de-DE target with an en-GB
        /// source scores 5 if en-GB is compatible with en-US. An en-US source with a merely
        /// compatible target scores 3.
        /// </summary>
        private int GetScore(LanguagePair lp, LanguagePair goal)
        {
            int ret = 0;
            if (lp.TargetCulture.Equals(goal.TargetCulture))
                ret += 4;
            else if (lp.TargetCulture.AreCompatible(goal.TargetCulture))
                ret += 1;

            if (lp.SourceCulture.Equals(goal.SourceCulture))
                ret += 2;
            else if (lp.SourceCulture.AreCompatible(goal.SourceCulture))
                ret += 1;

            return ret;
        }

        /// <summary>
        /// Returns the Malus of the provider penalty in the settings, or 0 when the settings hold
        /// none.
        /// </summary>
        private int GetProviderPenalty(SearchSettings searchSettings)
        {
            var providerPenaltiy = searchSettings.FindPenalty(PenaltyType.ProviderPenalty);
            if (providerPenaltiy != null)
            {
                return providerPenaltiy.Malus;
            }
            return 0;
        }
    }
}
