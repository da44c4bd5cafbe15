/*
 * Machine-translates translation units through a Language Cloud service for one Studio language
 * direction. SearchTranslationUnitsMasked turns the selected units into one BCM JSON document,
 * sends it with the resolved Language Cloud language codes and domain code, and maps the
 * translated units back to their original positions. Codes come from the pair mapping kept in the
 * provider settings; when no mapping exists, the subscription languages are fetched, the best
 * candidate is chosen by findBestLCMatchForStudioDirection, and the result is written back into
 * the settings for later calls. Only the masked batch search is supported.
 */
namespace Garletor.LanguageCloud.MTProvider
{
    using Garletor.Core.Bcm.BcmConverters.Common;
    using Garletor.Core.Bcm.BcmModel.Serialization;
    using Garletor.Core.Globalization.LanguageRegistry;
    using Garletor.LanguageCloud.Client.Mtproxy;
    using Garletor.LanguageCloud.Common;
    using Garletor.LanguageCloud.Common.Domain;
    using Garletor.LanguageCloud.Contracts.Mtproxy.To;
    using Garletor.LanguagePlatform.Core;
    using Garletor.LanguagePlatform.TranslationMemory;
    using Garletor.LanguagePlatform.TranslationMemoryApi;
    using Garletor.LCStudioIntegration.Common;
    using Garletor.LCStudioIntegration.Common.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Authentication;
    using LCCommon = LanguageCloud.Common;
    using LCContracts = LanguageCloud.Contracts;
    using Newtonsoft.Json;
    using LanguagePair = Garletor.LanguagePlatform.Core.LanguagePair;

    internal class LanguageCloudLanguageDirection : AbstractMachineTranslationProviderLanguageDirection
    {
        /// <summary>
        /// Settings shared with the owning provider; both read for lookups and written when a newly
        /// found language pair mapping is cached.
        /// </summary>
        private LanguageCloudProviderSettings _ActualSettings;

        public LanguageCloudLanguageDirection(LanguageCloudTranslationProvider owner, LanguageCloudProviderSettings settings, LanguagePair languageDirection)
            : base(owner, languageDirection)
        {
            // A direction cannot work without settings, so construction fails early rather than on
            // the first search.
            if (settings == null)
            {
                throw new ArgumentNullException();
            }

            _ActualSettings = settings;
        }

        public override SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
        {
            if (translationUnits == null)
            {
                throw new ArgumentNullException("translationUnits");
            }

            if (mask == null)
            {
                throw new ArgumentNullException("mask");
            }

            if (mask.Length != translationUnits.Length)
            {
                throw new ArgumentException("The length of the mask parameter should match the number translation units.", "mask");
            }

            // One slot per input unit; slots for null units stay null.
            SearchResults[] searchResults = new SearchResults[translationUnits.Length];
            List<int> notMaskedTusIndexes = new List<int>();

            // if no segment was masked, do not make any call to the translation provider
            if (!mask.Any(m => m == true))
            {
                return new SearchResults[0];
            }

            List<TranslationUnit> notMaskedTus = new List<TranslationUnit>();
            for (int i = 0; i < translationUnits.Length; i++)
            {
                if (translationUnits[i] != null)
                {
                    // Units whose mask entry is true are sent to the service, and their positions
                    // are recorded so the translations can be put back in place.
                    if (mask[i])
                    {
                        notMaskedTus.Add(translationUnits[i]);
                        notMaskedTusIndexes.Add(i);
                    }
                    else
                    {
                        // Units not sent get a result holding the unit itself with an empty
                        // scoring result, not a translation.
                        SearchResults searchResult = new SearchResults() { SourceSegment = translationUnits[i].SourceSegment };
                        var sr = new SearchResult(translationUnits[i]) { ScoringResult = new ScoringResult() };
                        searchResult.Results.Add(sr);
                        searchResults[i] = searchResult;
                    }
                }
            }

            // Without a resolvable language pair and domain code no request can be built, so an
            // empty array is returned instead of per-unit results.
            var mapping = AvailableCodeMapping(this.LanguageDirection);
            if (mapping == null)
            {
                return new SearchResults[0];
            }

            var conversionSettings = new TransUnitConversionSettings { ConversionType = TransUnitConversionType.TransUnit };
            var bcmConverter = new Garletor.Core.Bcm.BcmConverters.TransUnitToBcmConverter(conversionSettings, LanguageRegistryApi.Instance.CultureMetadataManager);
            // The batch is serialized as one BCM document with CRLF sequences removed, and is then
            // URL-encoded into the request text.
            string jsonSource = JsonConvert.SerializeObject(bcmConverter.ConvertToBcmDocumentAsync(notMaskedTus.ToArray()).Result, BcmSerializerSetup.RequiredOptOutNewtonsoftSettings).Replace("\r\n", "");
            var lcClient = new RemoteTodServiceClient();

            var tr = new TranslationRequest
                         {
                             Text = System.Web.HttpUtility.UrlEncode(jsonSource),
                             From = mapping.Item1,
                             To = mapping.Item2,
                             InputFormat = "json-bcm",
                             DomainCode = string.IsNullOrEmpty(mapping.Item3) ? null : mapping.Item3,
                             TermbaseIds = _ActualSettings.TermbaseIds
                         };

            // Hands the Translate call, a session refresh through ApiContext.Current and a count
            // of 2 to TaskHelper.ExecuteWithRetry, typed on AuthenticationException.
            var translationResult = TaskHelper.ExecuteWithRetry<SingleTranslationResponse, AuthenticationException>(() => lcClient.Translate(tr), () => ApiContext.Current.RefreshSession(), 2);
            var bcmToTUConvert = new Garletor.Core.Bcm.BcmConverters.BcmToTransUnitConverter(conversionSettings, LanguageRegistryApi.Instance.CultureMetadataManager, false);
            // The returned translation is HTML-decoded before being parsed back into a BCM
            // document.
            var translatedDocument = JsonConvert.DeserializeObject<Garletor.Core.Bcm.BcmModel.Document>(System.Web.HttpUtility.HtmlDecode(translationResult.Translation), BcmSerializerSetup.RequiredOptOutNewtonsoftSettings);
            var translatedTUs = bcmToTUConvert.ConvertToTranslationUnitsAsync(translatedDocument).Result;
            // Relies on the service returning units in the order they were sent: with mask [true,
            // false, true] the recorded indexes are [0, 2], so translated unit 0 fills slot 0 and
            // translated unit 1 fills slot 2.
            for (int i = 0; i < translatedTUs.Count(); i++)
            {
                var translationUnit = translatedTUs[i];

                // Both segments are the ones the service returned.
                var translation = CreateSearchResultFromTranslation(translationUnit.SourceSegment, translationUnit.TargetSegment);
                searchResults[notMaskedTusIndexes[i]] = translation;
            }

            return searchResults;
        }

        /// <summary>
        /// Returns (from code, to code, domain code), or null when any of the three cannot be
        /// determined. The cache key is the Studio culture names joined by a slash, for example
        /// en-US/de-DE, and the cached value is the two Language Cloud codes joined by a hyphen.
        /// </summary>
        private Tuple<string, string, string> AvailableCodeMapping(LanguagePair languageDirection)
        {
            var studioLanguagePair = AvailableLCLanguagePair(languageDirection.SourceCultureName + "/" + languageDirection.TargetCultureName);
            // first check the mappings already done
            // if it is not avaliable, get it from lc
            if (studioLanguagePair != null)
            {
                string[] sourceTargetArray = studioLanguagePair.Split(new char[] { '-' });
                // A cached value that does not split into exactly two parts, such as a code that
                // itself contains a hyphen, yields null.
                if (sourceTargetArray != null && sourceTargetArray.Length == 2)
                {
                    // source and target defined, it needs the domain code as well
                    string domain = AvailableDomainCode(studioLanguagePair);
                    // When a cached pair exists but has no domain code, null is returned without
                    // asking the service.
                    if (domain != null)
                    {
                        return Tuple.Create<string, string, string>(sourceTargetArray[0], sourceTargetArray[1], domain);
                    }
                }
            }
            else
            {
                var lcLanguages = LanguageCloudApiHelper.GetSubscriptionLanguages();
                var match = LanguageCloudLanguageDirection.findBestLCMatchForStudioDirection(languageDirection, lcLanguages);
                if (match != null)
                {
                    string domain = AvailableDomainCode(match.From.Code + "-" + match.To.Code);
                    if (domain != null)
                    {
                        var mapping = _ActualSettings.StudioCodeLCLanguagePairMapping;
                        // The mapping getter builds a new dictionary from the URI on each call, so
                        // the changed copy must be assigned back to be stored.
                        mapping.Add(languageDirection.SourceCultureName + "/" + languageDirection.TargetCultureName, match.From.Code + "-" + match.To.Code);
                        _ActualSettings.StudioCodeLCLanguagePairMapping = mapping;

                        return Tuple.Create<string, string, string>(match.From.Code, match.To.Code, domain);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Filters the Language Cloud pairs to those with resolvable cultures that pass
        /// IsCompatibleStudioWithLCLanguagePair. Returns null when none pass and the single pair
        /// when one passes. Otherwise the pairs are ranked and the first pair with the highest rank
        /// wins.
        /// </summary>
        public static LCCommon.Domain.LanguagePair findBestLCMatchForStudioDirection(LanguagePair languageDirStudio, IList<LCCommon.Domain.LanguagePair> languagePairs)
        {
            LCCommon.Domain.LanguagePair languageBestMatch = null;

            var compatibleDirections = new List<LCCommon.Domain.LanguagePair>();
            foreach (var languagePair in languagePairs)
            {
                if (languagePair.From.GetCulture() != null && languagePair.To.GetCulture() != null && IsCompatibleStudioWithLCLanguagePair(languageDirStudio, languagePair))
                {
                    compatibleDirections.Add(languagePair);
                }
            }

            if (compatibleDirections.Count == 1)
            {
                languageBestMatch = compatibleDirections[0];
            }
            else if (compatibleDirections.Count > 1)
            {
                var bestMatchType = 0;
                // Neutral forms of the Studio cultures, or the parent of a specific culture, are
                // used for the three-letter Windows language name comparisons below.
                var sourceCulture = languageDirStudio.SourceCulture.IsNeutralCulture ? languageDirStudio.SourceCulture : languageDirStudio.SourceCulture.Parent;
                var targetCulture = languageDirStudio.TargetCulture.IsNeutralCulture ? languageDirStudio.TargetCulture : languageDirStudio.TargetCulture.Parent;

                foreach (var pair in compatibleDirections)
                {
                    string lcSourceLocale = pair.From.Code.GetLCLocale();
                    string lcTargetLocale = pair.To.Code.GetLCLocale();

                    // Ranks from high to low: exact source and target locale ends the loop at
                    // once; exact target locale with source language name (7); exact target locale
                    // alone (6); target language name with exact source locale (5); both language
                    // names (4); target language name alone (3); exact source locale (2); source
                    // language name (1). Strict less-than keeps the earlier pair on ties.
                    if (languageDirStudio.TargetCulture.Name.ToLower() == lcTargetLocale)
                    {
                        if (languageDirStudio.SourceCulture.Name.ToLower() == lcSourceLocale)
                        {
                            languageBestMatch = pair;

                            // found exact match according to locale so we have found the most suitable storage
                            break;
                        }
                        else if (bestMatchType < 7 && sourceCulture.ThreeLetterWindowsLanguageName.ToLower() == pair.From.Code)
                        {
                            languageBestMatch = pair;
                            bestMatchType = 7;
                        }
                        else if (bestMatchType < 6)
                        {
                            languageBestMatch = pair;
                            bestMatchType = 6;
                        }
                    }
                    else if (targetCulture.ThreeLetterWindowsLanguageName.ToLower() == pair.To.Code)
                    {
                        if (bestMatchType < 5 && languageDirStudio.SourceCulture.Name.ToLower() == lcSourceLocale)
                        {
                            languageBestMatch = pair;
                            bestMatchType = 5;
                        }
                        else if (bestMatchType < 4 && sourceCulture.ThreeLetterWindowsLanguageName.ToLower() == pair.From.Code)
                        {
                            languageBestMatch = pair;
                            bestMatchType = 4;
                        }
                        else if (bestMatchType < 3)
                        {
                            languageBestMatch = pair;
                            bestMatchType = 3;
                        }
                    }
                    else if (bestMatchType < 2 && languageDirStudio.SourceCulture.Name.ToLower() == lcSourceLocale)
                    {
                        languageBestMatch = pair;
                        bestMatchType = 2;
                    }
                    else if (bestMatchType < 1 && sourceCulture.ThreeLetterWindowsLanguageName.ToLower() == pair.From.Code)
                    {
                        languageBestMatch = pair;
                        bestMatchType = 1;
                    }
                }

                // If no candidate earned any rank, the first compatible pair is used.
                if (languageBestMatch == null)
                {
                    languageBestMatch = compatibleDirections[0];
                }
            }

            return languageBestMatch;
        }

        /// <summary>
        /// A pair is compatible when, for each side, the two-letter ISO codes match or the Studio
        /// display name contains the Language Cloud display name. At least one side must match by
        /// ISO code unless both sides match by name. For example, a Studio target shown as German
        /// (Germany) contains a Language Cloud target shown as German.
        /// </summary>
        public static bool IsCompatibleStudioWithLCLanguagePair(LanguagePair languageDirStudio, LCCommon.Domain.LanguagePair languagePairFromLC)
        {
            bool isCompatible =
                (languageDirStudio.SourceCulture.TwoLetterISOLanguageName == languagePairFromLC.From.GetCulture().TwoLetterISOLanguageName &&
                 languageDirStudio.TargetCulture.TwoLetterISOLanguageName == languagePairFromLC.To.GetCulture().TwoLetterISOLanguageName)
                ||
                (languageDirStudio.SourceCulture.TwoLetterISOLanguageName == languagePairFromLC.From.GetCulture().TwoLetterISOLanguageName &&
                 languageDirStudio.TargetCulture.DisplayName.Contains(languagePairFromLC.To.GetCulture().DisplayName))
                ||
                (languageDirStudio.TargetCulture.TwoLetterISOLanguageName == languagePairFromLC.To.GetCulture().TwoLetterISOLanguageName &&
                 languageDirStudio.SourceCulture.DisplayName.Contains(languagePairFromLC.From.GetCulture().DisplayName))
                ||
                (languageDirStudio.SourceCulture.DisplayName.Contains(languagePairFromLC.From.GetCulture().DisplayName) &&
                 languageDirStudio.TargetCulture.DisplayName.Contains(languagePairFromLC.To.GetCulture().DisplayName));

            return isCompatible;
        }

        private enum MappingMatchType
        {
            ExactMatch,
            OnlyTargetExactMatch,
            OnlySourceExactMatch,
            GeneralMatch
        }

        /// <summary>
        /// Looks up the domain code keyed by the hyphenated Language Cloud pair. Each call
        /// re-parses the mapping from the settings URI, and a missing key gives null.
        /// </summary>
        private string AvailableDomainCode(string code)
        {
            if (_ActualSettings.LanguagePairDomainCodeMapping.ContainsKey(code))
            {
                return _ActualSettings.LanguagePairDomainCodeMapping[code];
            }

            return null;
        }

        /// <summary>
        /// Returns the cached hyphenated Language Cloud pair for a slash-joined Studio pair key, or
        /// null when none is cached.
        /// </summary>
        private string AvailableLCLanguagePair(string code)
        {
            if (_ActualSettings.StudioCodeLCLanguagePairMapping.ContainsKey(code))
            {
                return _ActualSettings.StudioCodeLCLanguagePairMapping[code];
            }

            return null;
        }

        /// <summary>
        /// Single and multiple segment searches are not supported; callers must use the masked
        /// translation unit search.
        /// </summary>
        protected override SearchResults SearchSingleSegmentInternal(SearchSettings settings, Segment segment)
        {
            throw new NotSupportedException();
        }

        protected override IList<SearchResults> SearchMultipleSegmentsInternal(SearchSettings settings, IList<Segment> segments)
        {
            throw new NotSupportedException();
        }
    }
}
