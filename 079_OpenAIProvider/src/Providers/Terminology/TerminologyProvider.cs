/*
 * Finds termbase entries whose text occurs in a translation segment and turns them into TermEntry
 * objects that carry a source term and its target-language terms. GetDefaultTermbaseUri reads the
 * project's termbase settings and returns the first enabled termbase's URI along with a search
 * depth. A caller passes that URI to GetTermEntries, which gets and initializes the provider and
 * maps the source and target languages to termbase languages. It then searches the segment, keeps
 * only hits whose text appears in it, and builds each result through GetTermResult and GetTerms.
 * The only shared state is the logger.
 */
using Newtonsoft.Json;
using NLog;
using OpenAI.Provider.API.Models;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Terminology.TerminologyProvider.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OpenAI.Provider.Providers.Terminology
{
    public class TerminologyProvider
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns an empty list when termbaseUri is null or no provider is registered for it. Any
        /// exception after initialization is logged and swallowed, so the caller gets whatever
        /// entries were collected before the failure.
        /// </summary>
        public List<TermEntry> GetTermEntries(Uri termbaseUri, int maxResultsCount, CultureCode sourceLanguage, CultureCode targetLanguage, string segmentText)
        {
            var methodName = "GetTermEntries";
            var entries = new List<TermEntry>();

            if (termbaseUri != null)
            {
                var provider = TerminologyProviderManager.Instance.GetTerminologyProvider(termbaseUri, TerminologyProviderManager.DefaultTerminologyCredentialStore);
                if (provider == null)
                {
                    return entries;
                }
                // An exception from Initialize is ignored here, so an uninitialized provider goes
                // on to the mapping and search steps below.
                if (!provider.IsInitialized)
                {
                    try
                    {
                        provider.Initialize();
                    }
                    catch
                    {
                    }
                }
                try
                {
                    // The provider overload is used, so each language is matched exactly first and
                    // then by its region-neutral name. A language with no match yields null
                    // mapping results, which are passed on to Search as they are.
                    CultureCode sourceLanguageMapping = GetLanguageMapping(provider, sourceLanguage?.Name, out var sourceLanguageEntry);
                    CultureCode targetLanguageMapping = GetLanguageMapping(provider, targetLanguage?.Name, out var targetLanguageEntry);

                    // The third positional argument (maxResultsCount) caps the number of hits. A
                    // caller typically passes the searchDepth from GetDefaultTermbaseUri, which is
                    // 200 when the project sets none.
                    var searchResults = provider.Search(segmentText, sourceLanguageEntry, targetLanguageEntry, maxResultsCount,
                        SearchMode.Normal, true);
                    if (searchResults?.Count > 0)
                    {
                        foreach (var searchResult in searchResults)
                        {
                            if (searchResult == null)
                            {
                                continue;
                            }

                            // The check is a case- and whitespace-insensitive substring test. For
                            // example, the segment "The World\nWide web" normalizes to "the world
                            // wide web", which contains the hit "World Wide" normalized to "world
                            // wide".
                            if (!NormalizeSpaces(segmentText).Contains(NormalizeSpaces(searchResult.Text)))
                            {
                                continue;
                            }

                            // Duplicates are detected by exact, case-sensitive text. Hits "Web"
                            // and "web" both pass the case-insensitive filter above, so both are
                            // added.
                            if (!entries.Exists(a => a.Text == searchResult.Text))
                            {
                                var entry = provider.GetEntry(searchResult.Id);
                                var termEntry = GetTermResult(
                                    entry.Languages,
                                    sourceLanguageMapping,
                                    searchResult.Text,
                                    targetLanguageMapping);
                                entries.Add(termEntry);
                            }
                        }
                    }
                    else if (((dynamic)provider).Terms?.Count > 0)
                    {
                        foreach (var searchResult in ((dynamic)provider).Terms)
                        {

                            if (searchResult == null)
                            {
                                continue;
                            }

                            if (!NormalizeSpaces(segmentText).Contains(NormalizeSpaces(searchResult.SearchText)))
                            {
                                continue;
                            }

                            if (!entries.Exists(a => a.Text == searchResult.SearchText))
                            {
                                var termEntry = GetTermResult(
                                    searchResult.Languages,
                                    sourceLanguageMapping,
                                    searchResult.SearchText,
                                    targetLanguageMapping);
                                entries.Add(termEntry);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Only the exception message is logged, at Info level, and the method still
                    // returns the partial list.
                    _logger.Info("Method: {methodName}, Message: {@message}", methodName, exception.Message);
                }
            }
            return entries;
        }

        /// <summary>
        /// Each whitespace character becomes exactly one space, so runs are not collapsed. "a\t\tb"
        /// becomes "a  b", which would not contain "a b". Lowercasing uses the current culture.
        /// </summary>
        private static string NormalizeSpaces(string segmentText)
        {
            var regex = new System.Text.RegularExpressions.Regex("\\s");
            var normalized = regex.Replace(segmentText, " ").ToLower();
            return normalized;
        }

        /// <summary>
        /// Status and the preferred/forbidden flags come from the first source term whose text
        /// equals searchText exactly. If none matches, Status is null and both flags are false.
        /// Terms holds every target-language term of the entry, and is empty when no language entry
        /// matches the target mapping.
        /// </summary>
        public TermEntry GetTermResult(IList<EntryLanguage> entryLanguages, CultureCode sourceLanguageMapping,
            string searchText, CultureCode targetLanguageMapping)
        {
            var sourceTerms = GetTerms(entryLanguages, sourceLanguageMapping);

            var source = sourceTerms.FirstOrDefault(a => a.Text == searchText);

            var termResult = new TermEntry
			{
				Language = sourceLanguageMapping, 
				Text = searchText,
				Status = source?.Status,
				IsPreferred = source?.IsPreferred ?? false,
                IsForbidden = source?.IsForbidden ?? false,
            };

            var targetTerms = GetTerms(entryLanguages, targetLanguageMapping);

            termResult.Terms = targetTerms;

            return termResult;
        }

        /// <summary>
        /// searchDepth falls back to 200 whenever the project, its configuration or its recognition
        /// options are null. The URI returned is that of the first enabled termbase in list order,
        /// and null is returned when none is enabled.
        /// </summary>
        public Uri GetDefaultTermbaseUri(FileBasedProject project, out int searchDepth)
        {
            var termbaseConfiguration = project?.GetTermbaseConfiguration(false);

            searchDepth = termbaseConfiguration?.TermRecognitionOptions?.SearchDepth ?? 200;

            if (termbaseConfiguration?.Termbases?.Count > 0 && termbaseConfiguration.Termbases.Exists(a => a.Enabled))
            {
                foreach (var termbase in termbaseConfiguration.Termbases)
                {
                    if (termbase != null && termbase.Enabled)
                    {
                        // The provider URI is taken from the termbase's serialized settings rather
                        // than from the termbase object itself.
                        var settings = TermbaseSettings.FromXml(termbase.SettingsXML);
                        return settings.GetProviderUri();                        
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matching is case-insensitive and tries the exact culture name before the region-neutral
        /// name. For example, "fr-CA" finds an index for "fr" on the second pass. It does not find
        /// one for "fr-FR", because only the project language is reduced to its neutral form.
        /// </summary>
        public CultureCode GetLanguageMapping(List<TermbaseLanguageIndex> languageIndices, CultureCode language, out string termbaseIndex)
        {
            foreach (var termbaseLanguage in languageIndices)
            {
                if (string.Compare(termbaseLanguage.ProjectLanguage.CultureInfo.Name, language.Name, StringComparison.InvariantCultureIgnoreCase)
                    == 0)
                {
                    termbaseIndex = termbaseLanguage.TermbaseIndex;
                    return termbaseLanguage.ProjectLanguage;
                }
            }

            // The second loop runs only after every index has failed the exact comparison, so an
            // exact match anywhere in the list wins over a neutral match earlier in the list.
            var regionNeutral = language.RegionNeutralName;
            foreach (var termbaseLanguage in languageIndices)
            {
                if (string.Compare(termbaseLanguage.ProjectLanguage.CultureInfo.Name, regionNeutral, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    termbaseIndex = termbaseLanguage.TermbaseIndex;
                    return termbaseLanguage.ProjectLanguage;
                }
            }

            termbaseIndex = null;
            return null;
        }

        /// <summary>
        /// This has the same two-pass matching as the index-list overload, applied to the
        /// provider's languages. It returns the termbase locale, so later comparisons use the
        /// termbase's culture names. It calls GetLanguages again for the second pass.
        /// </summary>
        public CultureCode GetLanguageMapping(ITerminologyProvider provider, CultureCode language, out ILanguage tbLanguage)
        {
            foreach (ILanguage termbaseLanguage in provider.GetLanguages())
            {
                if (string.Compare(termbaseLanguage.Locale.Name, language.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    tbLanguage = termbaseLanguage;
                    return termbaseLanguage.Locale;
                }
            }

            foreach (var termbaseLanguage in provider.GetLanguages())
            {
                if (
                    string.Compare(termbaseLanguage.Locale.Name, language.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    tbLanguage = termbaseLanguage;
                    return termbaseLanguage.Locale;
                }
            }

            tbLanguage = null;
            return null;
        }

        public List<TermEntry> GetTerms(IList<EntryLanguage> entryLanguages, CultureCode languageMapping)
        {
            var terms = new List<TermEntry>();

            // The third clause lets any regional variant match. A mapping of "de-DE" can pick an
            // entry for "de-AT" because both share "de". An exact match is preferred, then the
            // region-neutral entry, then the first other variant in list order.
            var languageEntry = entryLanguages?.FirstOrDefault(a => string.Compare(a.Locale.Name, languageMapping.Name, StringComparison.InvariantCultureIgnoreCase) == 0) ??
                                entryLanguages?.FirstOrDefault(a => string.Compare(a.Locale.Name, languageMapping.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase) == 0) ??
                                entryLanguages?.FirstOrDefault(a => string.Compare(a.Locale.RegionNeutralName, languageMapping.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase) == 0);

            if (languageEntry != null)
            {
                foreach (var entryTerm in languageEntry.Terms)
                {
                    // A missing Status field leaves status null. string.Compare with null is never
                    // zero, so both IsForbidden and IsPreferred come out false for such a term.
                    var statusField = entryTerm.Fields.FirstOrDefault(a => string.Compare(a.Name, "Status", StringComparison.InvariantCultureIgnoreCase) == 0);

                    var status = statusField?.Value;

                    var termEntry = new TermEntry
                    {
                        Status = status,
                        Language = languageMapping,
                        Text = entryTerm.Value,
                        IsForbidden = string.Compare(status, "Forbidden", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                                       string.Compare(status, "Deprecated", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                                       string.Compare(status, "Superseded", StringComparison.InvariantCultureIgnoreCase) == 0,
                        IsPreferred = string.Compare(status, "Preferred", StringComparison.InvariantCultureIgnoreCase) == 0,
                    };

                    terms.Add(termEntry);
                }
            }

            return terms;
        }
    }
}
