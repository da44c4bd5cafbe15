/*
 * Looks up terminology for a segment of text in a termbase and turns the hits into source-language
 * TermEntry objects, each carrying its target-language terms. GetDefaultTermbaseUri reads a
 * project's termbase configuration to get the provider URI, the search depth and the minimum match
 * value, which a caller can pass to GetTermEntries. GetTermEntries runs a fuzzy search through the
 * provider and rescores the hits with Searcher. It picks the termbase languages with the
 * provider-based GetLanguageMapping, then builds entries through GetTermResult and GetTerms.
 * Language matching throughout falls back from an exact culture name to region-neutral and
 * two-letter ISO names, compared case-insensitively.
 */
using NLog;
using Garletor.Core.Globalization;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Terminology.TerminologyProvider.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime;
using OpenAI.TerminologyScoreCalculator;
using Drarovex.Terminology.API.Extensions;
using Drarovex.Terminology.API.Model;

namespace Drarovex.Terminology.API
{
    /// <summary>
    /// Holds no state besides its logger, so its methods depend only on their arguments and, in
    /// GetTermEntries, on TerminologyProviderManager.Instance.
    /// </summary>
    public class TerminologyProvider
    {
        /// <summary>
        /// Used only by GetTermEntries, which logs swallowed search failures at Info level.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        // Public methods
        #region Public Methods

        /// <summary>
        /// get the term entries based on segment text
        /// </summary>
        /// <param name="termbaseUri"></param>
        /// <param name="maxResultsCount"></param>
        /// <param name="minimumMatchValue"></param>
        /// <param name="sourceLanguage"></param>
        /// <param name="targetLanguage"></param>
        /// <param name="segmentText"></param>
        /// <returns></returns>
        public List<TermEntry> GetTermEntries(Uri termbaseUri, int maxResultsCount, int minimumMatchValue,
            CultureCode sourceLanguage, CultureCode targetLanguage, string segmentText)
        {
            // Used as the method label in the log message when a failure is caught.
            string methodName = nameof(GetTermEntries);
            var termEntries = new List<TermEntry>();

            // A null URI skips every lookup and yields an empty list rather than an exception.
            if (termbaseUri != null)
            {
                // A URI the manager cannot resolve also yields the empty list.
                var termbaseProvider = TerminologyProviderManager.Instance.GetTerminologyProvider(termbaseUri);
                if (termbaseProvider == null)
                {
                    return termEntries;
                }

                // Initialization failures are swallowed, so a provider that stays uninitialized is
                // still searched, and any error that follows lands in the catch below.
                if (!termbaseProvider.IsInitialized)
                {
                    try
                    {
                        termbaseProvider.Initialize();
                    }
                    catch
                    {
                    }
                }

                // Every failure inside this block is caught and logged, so the method returns
                // whatever entries were added before the failure, which may be a partial list.
                try
                {
                    // sl and tl are the termbase's own language objects that the search needs. The
                    // returned CultureCode mappings decide which entry languages become source and
                    // target terms.
                    var sourceLanguageMapping = GetLanguageMapping(termbaseProvider, sourceLanguage?.Name, out var sl);
                    var targetLanguageMapping = GetLanguageMapping(termbaseProvider, targetLanguage?.Name, out var tl);

                    // The fuzzy search is capped at maxResultsCount hits. The raw hits are
                    // converted to score models and rescored against the segment text by Searcher,
                    // whose task is waited on synchronously through Result, blocking this thread.
                    var results = termbaseProvider.Search(segmentText, sl, tl, maxResultsCount, SearchMode.Fuzzy, true);
                    var scoreSearchResults = results.ToScoreModels();
                    var weightSearchResults = Searcher.SearchAsync(segmentText, scoreSearchResults).Result;

                    // When the provider search returned hits, the rescored list drives the
                    // entries; otherwise the code falls back to the provider's Terms collection.
                    if (results?.Count > 0)
                    {
                        foreach (var searchResult in weightSearchResults)
                        {
                            // Skips null hits, texts already added (so each source text appears
                            // once and the first hit wins) and hits scoring below
                            // minimumMatchValue. For example, with minimumMatchValue 70 a score of
                            // 69 is dropped and 70 is kept.
                            if (searchResult == null || termEntries.Exists(a => a.Text == searchResult.Text) ||
                                ((searchResult.Score < minimumMatchValue)))
                            {
                                continue;
                            }

                            // The full entry is fetched by the hit's Id so that all its languages,
                            // not just the matched text, are available.
                            var entry = termbaseProvider.GetEntry(searchResult.Id);

                            var termEntry = GetTermResult(entry.Languages, sourceLanguageMapping, searchResult.Text, targetLanguageMapping);

                            termEntries.Add(termEntry);
                        }
                    }
                    else
                    {
                        // Terms is read through dynamic binding because it is not part of the
                        // provider's static type. A provider without such a member throws a
                        // runtime binder exception, which the outer catch logs.
                        dynamic dynamicProvider = termbaseProvider;
                        if (dynamicProvider.Terms?.Count > 0)
                        {
                            foreach (dynamic searchResult in dynamicProvider.Terms)
                            {
                                // Unlike the scored branch, no minimum score is applied here; only
                                // nulls and repeated SearchText values are skipped.
                                if (searchResult == null || termEntries.Exists(a => a.Text == searchResult.SearchText))
                                {
                                    continue;
                                }

                                var termEntry = GetTermResult(searchResult.Languages, sourceLanguageMapping, searchResult.SearchText, targetLanguageMapping);

                                termEntries.Add(termEntry);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged, not the stack trace, and the exception is not
                    // rethrown.
                    _logger.Info("Method: {methodName}, Message: {@message}", methodName, ex.Message);
                }
            }

            return termEntries;
        }

        /// <summary>
        /// get the term result
        /// </summary>
        /// <param name="entryLanguages"></param>
        /// <param name="sourceLanguageMapping"></param>
        /// <param name="searchText"></param>
        /// <param name="targetLanguageMapping"></param>
        /// <returns></returns>
        public TermEntry GetTermResult(IList<EntryLanguage> entryLanguages,
            CultureCode sourceLanguageMapping, string searchText, CultureCode targetLanguageMapping)
        {
            // The source-side terms supply the status flags for the matched text. Matching uses
            // exact, case-sensitive equality, so a hit whose text differs only by case gets a null
            // Status and both flags false.
            var sourceTerms = GetTerms(entryLanguages, sourceLanguageMapping);
            var searchTextTerm = sourceTerms.FirstOrDefault(a => a.Text == searchText);
            var termEntry = new TermEntry
            {
                Language = sourceLanguageMapping,
                Text = searchText,
                Status = searchTextTerm?.Status,
                IsPreferred = searchTextTerm?.IsPreferred ?? false,
                IsForbidden = searchTextTerm?.IsForbidden ?? false
            };
            // Terms holds the target-language terms of the same entry. It is empty when the entry
            // has no language matching the target mapping.
            var lstTerms = GetTerms(entryLanguages, targetLanguageMapping);
            termEntry.Terms = lstTerms;
            return termEntry;
        }

        /// <summary>
        /// get the termbase url
        /// </summary>
        /// <param name="project"></param>
        /// <param name="searchDepth"></param>
        /// <param name="minimumMatchValue"></param>
        /// <returns></returns>
        public Uri GetDefaultTermbaseUri(FileBasedProject project, out int searchDepth, out int minimumMatchValue)
        {
            // A null project or a missing configuration leaves termbaseSettings null, so the
            // defaults below apply.
            var termbaseSettings = project?.GetTermbaseConfiguration();
            // Defaults of 200 for search depth and 70 for minimum match value apply whenever the
            // settings or recognition options are absent. Both out values are set before any
            // return.
            searchDepth = termbaseSettings?.RecognitionOptions?.SearchDepth ?? 200;
            minimumMatchValue = termbaseSettings?.RecognitionOptions?.MinimumMatchValue ?? 70;

            // True only when at least one termbase is listed and at least one of them is enabled.
            var termbases = termbaseSettings?.Termbases?.Count > 0
                ? termbaseSettings.Termbases.Exists(a => a.Enabled)
                : false;
            if (termbases)
            {
                // Returns the provider URI of the first enabled termbase in list order; later
                // enabled termbases are ignored.
                foreach (var termbase in termbaseSettings.Termbases)
                {
                    if (termbase != null && termbase.Enabled)
                    {
                        var settings = TermbaseSettings.FromXml(termbase.SettingsXml);
                        return settings.GetProviderUri();
                    }
                }
            }
            // With no enabled termbase the result is null, which GetTermEntries treats as nothing
            // to search.
            return null;
        }

        /// <summary>
        /// get the language mapping
        /// </summary>
        /// <param name="languageIndices"></param>
        /// <param name="language"></param>
        /// <param name="termbaseIndex"></param>
        /// <returns></returns>
        public CultureCode GetLanguageMapping(List<TermbaseLanguageIndex> languageIndices, CultureCode language, out string termbaseIndex)
        {
            // full language name, e.g. 'zh-CN'
            foreach (var index in languageIndices)
            {
                // The passes run in order, and the first index in list order that matches in the
                // earliest pass wins. Names are compared case-insensitively, so 'ZH-cn' matches
                // 'zh-CN'.
                if (string.Compare(index.ProjectLanguage.CultureInfo.Name, language.Name, true, CultureInfo.InvariantCulture) == 0)
                {
                    // termbaseIndex can be null even when a mapping is returned, if the matching
                    // index has no TermbaseIndex.
                    termbaseIndex = index.TermbaseIndex?.Name;
                    return index.ProjectLanguage;
                }
            }

            // region neutral language name, e.g. 'zh'
            var rnLang = language.RegionNeutralName;
            foreach (var index in languageIndices)
            {
                if (string.Compare(index.ProjectLanguage.CultureInfo.Name, rnLang, true, CultureInfo.InvariantCulture) == 0)
                {
                    termbaseIndex = index.TermbaseIndex?.Name;
                    return index.ProjectLanguage;
                }
            }

            // two-letter ISO language name, e.g. 'zh'
            foreach (var index in languageIndices)
            {
                // This pass catches region-specific indices of the same language. For a requested
                // 'zh-CN', an index whose culture is 'zh-TW' has the two-letter name 'zh' and
                // matches here when neither 'zh-CN' nor 'zh' is present.
                if (string.Compare(index.ProjectLanguage.CultureInfo.TwoLetterISOLanguageName, rnLang, true, CultureInfo.InvariantCulture) == 0)
                {
                    termbaseIndex = index.TermbaseIndex?.Name;
                    return index.ProjectLanguage;
                }
            }

            // When no pass matched, both results are null.
            termbaseIndex = null;
            return null;
        }

        /// <summary>
        /// get the tb languages
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="language"></param>
        /// <param name="tbLanguage"></param>
        /// <returns></returns>
        public CultureCode GetLanguageMapping(ITerminologyProvider provider, CultureCode language, out ILanguage tbLanguage)
        {
            // The language list is fetched once and scanned up to four times, each pass looser
            // than the last. The first language that matches in the earliest pass wins.
            var languages = provider.GetLanguages();
            foreach (var l in languages)
            {
                if (string.Compare(l.Locale.Name, language.Name, true, CultureInfo.InvariantCulture) == 0)
                {
                    tbLanguage = l;
                    return l.Locale;
                }
            }

            // Second pass: a termbase language named only by its language, e.g. 'de' for a
            // requested 'de-DE'.
            foreach (var index in languages)
            {
                if (string.Compare(index.Locale.Name, language.RegionNeutralName, true, CultureInfo.InvariantCulture) == 0)
                {
                    tbLanguage = index;
                    return index.Locale;
                }
            }

            // Third pass: both sides share a region-neutral name, e.g. termbase 'de-AT' for a
            // requested 'de-DE'.
            foreach (var index in languages)
            {
                if (string.Compare(index.Locale.RegionNeutralName, language.RegionNeutralName, true, CultureInfo.InvariantCulture) == 0)
                {
                    tbLanguage = index;
                    return index.Locale;
                }
            }

            foreach (var index in languages)
            {
                try
                {
                    // Constructing a CultureInfo throws for names the runtime does not know. The
                    // empty catch skips such languages instead of ending the search.
                    CultureInfo ci = new CultureInfo(index.Locale.Name);
                    if (string.Compare(ci.TwoLetterISOLanguageName, language.RegionNeutralName, true, CultureInfo.InvariantCulture) == 0)
                    {
                        tbLanguage = index;
                        return index.Locale;
                    }
                }
                catch
                {
                }
            }

            // Both outputs are null when nothing matched, so in GetTermEntries the search receives
            // a null language.
            tbLanguage = null;
            return null;
        }

        /// <summary>
        /// get the terms
        /// </summary>
        /// <param name="entryLanguages"></param>
        /// <param name="languageMapping"></param>
        /// <returns></returns>
        public List<TermEntry> GetTerms(IList<EntryLanguage> entryLanguages, CultureCode languageMapping)
        {
            var termEntries = new List<TermEntry>();
            // The entry language matching by exact name is taken first, then by region-neutral
            // name, then by shared region-neutral name. If none matches, the two-letter fallback
            // below runs.
            var entryLanguage = entryLanguages?.FirstOrDefault(a =>
                                    string.Compare(a.Locale.Name, languageMapping.Name, true,
                                        CultureInfo.InvariantCulture) == 0)
                                ?? entryLanguages?.FirstOrDefault(a => string.Compare(a.Locale.Name,
                                        languageMapping.RegionNeutralName, true, CultureInfo.InvariantCulture) == 0)
                                ?? entryLanguages?.FirstOrDefault(a => string.Compare(a.Locale.RegionNeutralName, languageMapping.RegionNeutralName,
                                        true, CultureInfo.InvariantCulture) ==
                                    0);

            if (entryLanguage == null)
            {
                // try two-letter ISO language name
                if (entryLanguages != null)
                {
                    // Unlike the earlier passes, this loop does not stop at a match. When several
                    // entry languages share the two-letter name, the last one in the list is used.
                    foreach (var index in entryLanguages)
                    {
                        try
                        {
                            CultureInfo ci = new CultureInfo(index.Locale.Name);
                            if (string.Compare(ci.TwoLetterISOLanguageName, languageMapping.RegionNeutralName, true, CultureInfo.InvariantCulture) == 0)
                            {
                                entryLanguage = index;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // With no matching language, or with null entryLanguages, the method returns an empty
            // list.
            if (entryLanguage != null)
            {
                foreach (var lang in entryLanguage.Terms)
                {
                    // The term's status comes from its first field named Status, compared
                    // case-insensitively; a term without such a field has a null status.
                    var termField = lang.Fields.FirstOrDefault(a => string.Compare(a.Name, "Status", true, CultureInfo.InvariantCulture) == 0);

                    var status = termField?.Value;
                    // A null status compares unequal to every label, so both flags stay false.
                    // Because the comparison ignores case, 'deprecated' and 'SUPERSEDED' both set
                    // IsForbidden.
                    var term = new TermEntry
                    {
                        Status = status,
                        Language = languageMapping,
                        Text = lang.Value,
                        IsForbidden =
                            string.Compare(status, "Forbidden", true, CultureInfo.InvariantCulture) == 0 ||
                            string.Compare(status, "Deprecated", true, CultureInfo.InvariantCulture) == 0 ||
                            string.Compare(status, "Superseded", true, CultureInfo.InvariantCulture) == 0,
                        IsPreferred = string.Compare(status, "Preferred", true, CultureInfo.InvariantCulture) == 0
                    };

                    // Every term of the matched language is added in order, with no deduplication.
                    termEntries.Add(term);
                }
            }
            return termEntries;
        }

        #endregion
    }
}
