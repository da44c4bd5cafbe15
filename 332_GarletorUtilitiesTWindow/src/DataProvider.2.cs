/*
 * Holds the translation window's shared state and runs translation-memory operations against it. A
 * static instance, replaced by each DataProvider that is constructed, carries the language pair,
 * the source and target FlowDocuments, the provider list, per-provider field values, filters and
 * search options, and most methods reach these through Instance. Lookup and concordance searches
 * run on BackgroundWorker threads, pair each hit with the provider that returned it, and hand the
 * list to LookupFinished or ConcordanceFinished subscribers. The add and confirm methods build
 * translation units from the current documents and write them into file-based or server-based
 * memories, saving each memory after the write.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;
using Garletor.Utilities.TWindow.Controls;
using log4net;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System.Xml;
using sdlmvvm = Garletor.Utilities.TWindow;
using Action = Garletor.LanguagePlatform.TranslationMemory.Action;
using System.Windows.Documents;
using System.Windows;
using Garletor.LanguagePlatform.Core.Tokenization;
using System.ComponentModel;
using Garletor.Core.Globalization;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;
using System.IO;

namespace Garletor.Utilities.TWindow
{
    using Garletor.Utilities.TWindow.DataLayer;

    public class DataProvider
    {
        /// <summary>
        /// Backing field for Instance; the constructor overwrites it, so the most recently
        /// constructed DataProvider is the one every Instance call sees.
        /// </summary>
        private static DataProvider instance = null;
        /// <summary>
        /// Logger named after the declaring type; the catch blocks in this class report failures
        /// here rather than rethrowing them.
        /// </summary>
        private  ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Backing field for LanguageDirection, set directly here so the LanguageDirectionChanged
        /// event is not raised during field initialisation.
        /// </summary>
        private LanguagePair languageDirection = new LanguagePair();

        /// <summary>
        /// Template list for the view; InitializeDefaults replaces this collection, so bindings
        /// made to an earlier collection instance stop seeing updates after a reset.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<sdlmvvm.ViewModels.ApplyProjectTemplate> ProjectTemplates { get; set; } =
          new System.Collections.ObjectModel.ObservableCollection<sdlmvvm.ViewModels.ApplyProjectTemplate>();

        /// <summary>
        /// Raised by RaiseFontChanged with the source and target font settings for the current
        /// language pair.
        /// </summary>
        public event LanguageSettingsEventHandler FontFamilyChanged;
        /// <summary>
        /// Raised on the worker's completion with every lookup hit collected, each paired with the
        /// provider that produced it.
        /// </summary>
        public event ResultsEventHandler LookupFinished;
        public event ResultsEventHandler ConcordanceFinished;
        /// <summary>
        /// Raised by the LanguageDirection setter on every assignment, including the one made by
        /// InitializeDefaults.
        /// </summary>
        public event LanguageDirectionEventHandler LanguageDirectionChanged;


        /// <summary>
        /// Assigning the static field before initialising makes Instance return this object, so
        /// InitializeCollections and InitializeDefaults populate this instance and do not build a
        /// second one through the Instance getter.
        /// </summary>
        public DataProvider()
        {
            instance = this;
            InitializeCollections();
            InitializeDefaults();
        }

        #region data properties
        /// <summary>
        /// Lazily creates a DataProvider when none exists; the constructor itself stores the new
        /// object, so the assignment here stores the same reference again.
        /// </summary>
        public static DataProvider Instance
        {
            get
            {
                if (instance == null)
                { instance = new DataProvider(); }
                return instance;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<TranslationProviderContainer> TranslationProviders
        {
            get;
            set;
        }
        /// <summary>
        /// Reset to an empty list by InitializeDefaults; LookupTranslations does not write here and
        /// delivers its hits through the LookupFinished event instead.
        /// </summary>
        public List<KeyValuePair<SearchResult, TranslationProviderContainer>> LookupResults
        {
            get;
            set;
        }

        /// <summary>
        /// Maps server host names to ports; Serialize fills it from StoredCredentials before
        /// persisting.
        /// </summary>
        public Dictionary<string, int> TranslationServers { get; set; }

        /// <summary>
        /// Credentials keyed by server URI; only the host and port of each key are copied into
        /// TranslationServers.
        /// </summary>
        public Dictionary<Uri, UserCredentials> StoredCredentials { get; set; }
        /// <summary>
        /// Every assignment raises LanguageDirectionChanged, even when the new pair equals the old
        /// one.
        /// </summary>
        public LanguagePair LanguageDirection
        {
            get
            { return languageDirection; }
            set
            {
                languageDirection = value;

                if (LanguageDirectionChanged != null)
                {
                    LanguageDirectionChanged();
                }
            }
        }
        /// <summary>
        /// Settings object passed to each provider during lookup; UpdateFilterSettings replaces its
        /// Filters list before every lookup.
        /// </summary>
        public SearchSettings SearchSettings
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the source text being translated; lookups, new translation units and confirmations
        /// read it through ToSegment or ToPlain.
        /// </summary>
        public FlowDocument SourceDocument
        {
            get;
            set;
        }
        public FlowDocument TargetDocument
        {
            get;
            set;
        }

        public Point WindowSize
        {
            get;
            set;
        }
        /// <summary>
        /// When false, lookup and concordance stop at the first provider that returns any hit; when
        /// true, every enabled provider is searched.
        /// </summary>
        public bool ShowAll
        {
            get;
            set;
        }
        public int MinScore
        {
            get;
            set;
        }
        public int MaxResult
        {
            get;
            set;
        }
        /// <summary>
        /// Copied into the concordance SearchSettings by GetConcordanceSearchSettings, along with
        /// MaxConcordanceResult.
        /// </summary>
        public int MinConcordanceScore
        {
            get;
            set;
        }
        public int MaxConcordanceResult
        {
            get;
            set;
        }
        public SearchMode SearchMode
        {
            get;
            set;
        }
        public bool ApplyBestMatch
        {
            get;
            set;
        }
        public int MissingFormattingPenalty
        {
            get;
            set;
        }
        public int DifferentFormattingPenalty
        {
            get;
            set;
        }
        public int MulitplyTranslationPenalty
        {
            get;
            set;
        }
        public int AutoLocalizationPenalty
        {
            get;
            set;
        }
        public int TextReplacementPenalty
        {
            get;
            set;
        }
        public bool AlwaysOnTop
        {
            get;
            set;
        }
        public bool AutoActivate
        {
            get;
            set;
        }
        public bool ShowFields
        {
            get;
            set;
        }
        public int ShowFieldsCount
        {
            get;
            set;
        }

        /// <summary>
        /// Font settings per language; RaiseFontChanged falls back to a fixed family at size 11 for
        /// a language missing from this map.
        /// </summary>
        public Dictionary<Language, LanguageSettings> StoredFonts
        {
            get;
            set;
        }

        /// <summary>
        /// Field values paired with the provider they belong to; UpdateTranslationUnit adds only
        /// the entries whose provider matches the memory being written.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<KeyValuePair<FieldPairContainer, TranslationProviderContainer>> Fields
        {
            get;
            set;
        }

        /// <summary>
        /// Filters copied into SearchSettings.Filters, without duplicates, at the start of each
        /// lookup.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Filter> Filters
        {
            get;
            set;
        }

        public sdlmvvm.ViewModels.ApplyProjectTemplate SelectedProjectTemplate
        {
            get;
            set;
        }

        #endregion
        #region processing functions
        /// <summary>
        /// Starts an asynchronous lookup of the current source segment and returns immediately;
        /// results arrive only through LookupFinished.
        /// </summary>
        public void LookupTranslations()
        {
            BackgroundWorker lookupSearchWorker = new BackgroundWorker();
            // Filled on the worker thread and read in the completion handler, which runs after
            // DoWork finishes, so the list is not touched by both at once.
            var lookupResults = new LinkedList<KeyValuePair<SearchResult, TranslationProviderContainer>>();

            // Raised even when DoWork caught an exception, so subscribers receive whatever hits
            // were collected before the failure, possibly none.
            lookupSearchWorker.RunWorkerCompleted += (obj, args) =>
            {
                if (LookupFinished != null)
                {
                    LookupFinished(lookupResults);
                }
            };

            var text = new TextRange(SourceDocument.ContentStart, SourceDocument.ContentEnd);
            // The segment is built on the calling thread before the worker starts, because a WPF
            // FlowDocument can be accessed only from the thread that owns it.
            var sourceSegment = SourceDocument.ToSegment(LanguageDirection.SourceCulture);
            lookupSearchWorker.DoWork += (obj, args) =>
            {
                // Runs on the worker thread, replacing SearchSettings.Filters with the current
                // filter set before any provider is queried.
                UpdateFilterSettings();

                var sets = SearchSettings;

                // ShowAll is read once here, so a change while the search is running does not
                // alter which providers are queried.
                bool showAll = ShowAll;
                try
                {
                    foreach (var provider in Instance.TranslationProviders)
                    {                      
                        if (!provider.IsEnabled)
                            continue;
                        if (!provider.IsLookupEnabled)
                            continue;
                        // Each provider is searched in the current language direction with the
                        // shared SearchSettings; hits keep the order in which providers appear in
                        // TranslationProviders.
                        var results = provider.GetLanguageDirection(Instance.LanguageDirection).SearchSegment(sets, sourceSegment);
                        foreach (var result in results)
                        {
                            var kvp = new KeyValuePair<SearchResult, TranslationProviderContainer>();
                            kvp.Key = result;
                            kvp.Value = provider;
                            lookupResults.AddLast(kvp);
                        }
                        // Example: with three enabled providers where the first returns two hits
                        // and ShowAll is false, only those two hits are reported and the other
                        // providers are never queried.
                        if (lookupResults.Count > 0 && !showAll)
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception from any provider ends the loop; hits from earlier providers
                    // stay in the list and are still delivered.
                    logger.Error("LookupTranslations.DoWork", ex);
                }
            };
            lookupSearchWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Starts an asynchronous concordance search for a phrase in the source text, or in the
        /// target text when isTarget is true; results arrive through ConcordanceFinished.
        /// </summary>
        public void Concordance(string phrase, bool isTarget)
        {
            // Trimming happens on the calling thread, so a null phrase throws here before any
            // worker is created.
            phrase = phrase.Trim();
            BackgroundWorker concordanceWorker = new BackgroundWorker();
            var results = new LinkedList<KeyValuePair<SearchResult, TranslationProviderContainer>>();

            concordanceWorker.RunWorkerCompleted += (obj, args) =>
            {
                if (ConcordanceFinished != null)
                {
                    ConcordanceFinished(results);
                }
            };

            concordanceWorker.DoWork += (obj, args) =>
            {
                try
                {
                    // Built inside DoWork, so the concordance score and result limits in effect
                    // when the worker runs are used; the shared SearchSettings and its filters are
                    // not applied.
                    var settings = GetConcordanceSearchSettings(isTarget);

                    foreach (var provider in TranslationProviders)
                    {
                        if (!provider.IsEnabled)
                            continue;
                        if (!provider.IsConcordanceEnabled)
                            continue;
                        var result = provider
                            .GetLanguageDirection(LanguageDirection)
                            .SearchText(settings, phrase);
                        foreach (var searchResult in result)
                        {
                            var kvp = new KeyValuePair<SearchResult, TranslationProviderContainer>();
                            kvp.Key = searchResult;
                            kvp.Value = provider;
                            results.AddLast(kvp);
                        }
                        // Unlike the lookup, ShowAll is read on each pass, so a change during the
                        // search can stop or extend it.
                        if (results.Count > 0 && !ShowAll)
                            break;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("DataProvider.Concordance", ex);
                }
            };
            concordanceWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Writes the current source and target documents as a new unit to every enabled,
        /// update-enabled provider and saves each one; only the result from the last provider
        /// written is returned.
        /// </summary>
        public ImportResult AddAsNewTranslation()
        {

            try
            {
                // The language pair is rebuilt from the LCIDs of the current cultures, and that
                // pair is used to create the units.
                var sourceCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.SourceCulture.LCID);
                var targetCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.TargetCulture.LCID);
                var lp = new LanguagePair(sourceCulture, targetCulture);
                var unit = CreateNewTranslationUnit(lp);
                ImportResult result = new ImportResult();

                // With no providers at all a specific failure result is returned; with providers
                // present but none enabled for update, the default ImportResult built above is
                // returned unchanged.
                if (TranslationProviders.Count > 0)
                {
                    foreach (var provider in TranslationProviders)
                    {
                        TranslationProviderContainer container = provider;
                        if (!provider.IsEnabled) continue;
                        if (!provider.IsUpdateEnabled) continue;

                        // A fresh unit is built for every provider, so each memory receives only
                        // its own custom field values.
                        unit = CreateNewTranslationUnit(lp);
                        // Adds only the field values assigned to this provider, then Trim is
                        // applied to the assembled unit.
                        UpdateTranslationUnit(unit, provider);
                        unit.Trim();
                        switch (container.ProviderType)
                        {

                            case TranslationProviderContainer.ProviderTypes.FileBased:
                                var fileProvider = container.TranslationProvider as FileBasedTranslationMemory;
                                // The unit is added through the memory's own LanguageDirection and
                                // the memory is saved straight away, so providers written before a
                                // later failure keep their new unit.
                                result = fileProvider.LanguageDirection.AddTranslationUnit(unit, GetImportSettings());
                                fileProvider.Save();
                                break;
                            case TranslationProviderContainer.ProviderTypes.ServerBased:
                                // If the provider object is not of the cast type, the null
                                // reference throws and is handled by the catch below.
                                var serverProvider = container.TranslationProvider as ServerBasedTranslationMemory;
                                result = serverProvider.GetLanguageDirection(LanguageDirection).AddTranslationUnit(unit, GetImportSettings());
                                serverProvider.Save();
                                break;
                            case TranslationProviderContainer.ProviderTypes.TermBased:
                            default:
                                // Providers of any other type are not written; the result records
                                // a failure code and the loop moves on, so a later provider can
                                // still overwrite this result.
                                result.ErrorCode = (ErrorCode)147;
                                result.Action = (Action)1;
                                break;
                        }
                    }
                }
                else
                {
                    result.Action = (Action)4;
                    result.ErrorCode = (ErrorCode)24;
                }

                return result;
            }
            catch (Exception ex)
            {
                logger.Error("DataLayer.AddAsNewTranslation", ex);
                return new ImportResult() { ErrorCode = (ErrorCode)24, Action = (Action)1 };
            }
        }

        /// <summary>
        /// Adds the current documents as a new unit to the provider of the given hit when that
        /// memory holds an exact match for the hit's unit; otherwise it falls back to adding the
        /// unit to every enabled provider.
        /// </summary>
        public ImportResult AddAsNewTranslation(KeyValuePair<SearchResult, TranslationProviderContainer> searchResult)
        {
            // Both checks run before the try block, so a null provider in the pair throws to the
            // caller instead of returning an error result.
            if (!searchResult.Value.IsEnabled)
                return new ImportResult() { Action = (Action)3, ErrorCode = (ErrorCode)55 };
            if (!searchResult.Value.IsUpdateEnabled)
                return new ImportResult()
                {
                    Action = (Action)3,
                    ErrorCode = (ErrorCode)148
                };

            try
            {
                var sourceCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.SourceCulture.LCID);
                var targetCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.TargetCulture.LCID);
                var lp = new LanguagePair(sourceCulture, targetCulture);
                var unit = CreateNewTranslationUnit(lp);
                ImportResult result = new ImportResult();
                var memoryUnit = searchResult.Key.MemoryTranslationUnit;
                var provider = searchResult.Value;
                var direction = provider.TranslationProvider.GetLanguageDirection(lp);
                var settings = GetExactMatchSearchSettings();
                // Searches the hit's memory with MinScore 100 for the unit stored with the hit;
                // any result counts as an exact match.
                var searchUnitResults = direction.SearchTranslationUnit(settings, memoryUnit);
                bool isNew = false;

                // When an exact match exists the new unit goes only to this one provider, with
                // that provider's field values.
                if (searchUnitResults.Count > 0)
                {
                    isNew = true;
                    UpdateTranslationUnit(unit, provider);
                    unit.Trim();

                    switch (provider.ProviderType)
                    {

                        case TranslationProviderContainer.ProviderTypes.FileBased:
                            var fileProvider = provider.TranslationProvider as FileBasedTranslationMemory;
                            result = fileProvider.LanguageDirection.AddTranslationUnit(unit, GetImportSettings());
                            fileProvider.Save();
                            break;
                        case TranslationProviderContainer.ProviderTypes.ServerBased:
                            var serverProvider = provider.TranslationProvider as ServerBasedTranslationMemory;
                            result = serverProvider.GetLanguageDirection(LanguageDirection).AddTranslationUnit(unit, GetImportSettings());
                            serverProvider.Save();
                            break;
                        case TranslationProviderContainer.ProviderTypes.TermBased:
                        default:
                            result.ErrorCode = (ErrorCode)147;
                            result.Action = (Action)1;
                            break;
                    }
                }
                // No exact match: delegates to the parameterless overload, which writes to all
                // enabled, update-enabled providers rather than just this one.
                if (!isNew)
                {
                    return AddAsNewTranslation();
                }
                return result;
            }
            catch (Exception ex)
            {
                logger.Error("DataLayer.AddAsNewTranslation_KVP", ex);
                return new ImportResult() { ErrorCode = (ErrorCode)24, Action = (Action)1 };
            }
        }

        /// <summary>
        /// Confirms a hit: a 100 percent match is updated in place with the current target text,
        /// and any other score is passed to AddAsNewTranslation for the hit.
        /// </summary>
        public ImportResult Confirm(KeyValuePair<SearchResult, TranslationProviderContainer> toUpdate)
        {
            try
            {
                if (!toUpdate.Value.IsEnabled)
                    return new ImportResult() { Action = (Action)3, ErrorCode = (ErrorCode)55 };
                if (!toUpdate.Value.IsUpdateEnabled)
                    return new ImportResult()
                    {
                        Action = (Action)3,
                        ErrorCode = (ErrorCode)148
                    };
                var sourceCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.SourceCulture.LCID);
                var targetCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.TargetCulture.LCID);
                var lp = new LanguagePair(sourceCulture, targetCulture);


                // Only an exact score takes the update path; for example, a 99 percent fuzzy hit
                // is added as a new unit instead.
                if (toUpdate.Key.ScoringResult.Match == 100)
                {
                    // update
                    var unit = toUpdate.Key.MemoryTranslationUnit;
                    var provider = toUpdate.Value;
                    var settings = GetExactMatchSearchSettings();
                    // Stamps the memory unit's user fields, including CreationUser, with the
                    // current user before the memory is searched; the unit object is changed even
                    // if no update follows.
                    SetTUUserName(unit);
                    var direction = provider.TranslationProvider.GetLanguageDirection(lp);
                    if (direction != null)
                    {
                        var results = direction.SearchTranslationUnit(settings, unit);
                        // Proceeds only if the memory still holds an exact match for this unit;
                        // otherwise the error result below is returned and nothing is saved.
                        if (results.Count > 0)
                        {
                            // The stored target is replaced with the plain text of TargetDocument
                            // and the use count is raised by one before the write.
                            unit.TargetSegment.Clear();
                            unit.TargetSegment.Add(TargetDocument.ToPlain());
                            unit.SystemFields.UseCount++;
                            unit.Trim();

                            switch (provider.ProviderType)
                            {

                                case TranslationProviderContainer.ProviderTypes.FileBased:
                                    var fileProvider = provider.TranslationProvider as FileBasedTranslationMemory;
                                    fileProvider.LanguageDirection.UpdateTranslationUnit(unit);
                                    fileProvider.Save();
                                    break;
                                case TranslationProviderContainer.ProviderTypes.ServerBased:
                                    var serverProvider = provider.TranslationProvider as ServerBasedTranslationMemory;
                                    serverProvider.GetLanguageDirection(LanguageDirection).UpdateTranslationUnit(unit);
                                    serverProvider.Save();
                                    break;
                                case TranslationProviderContainer.ProviderTypes.TermBased:
                                default:
                                    // Throwing here sends control to the catch block, so a
                                    // provider of another type gets the catch's error result.
                                    throw new NotSupportedException();
                            }
                            return new ImportResult() { Action = (Action)3, ErrorCode = (ErrorCode)0 };
                        }
                    }
                    // Reached when the memory has no language direction for the pair or the
                    // exact-match search finds nothing.
                    return new ImportResult() { ErrorCode = (ErrorCode)9, Action = (Action)3 };
                }
                else
                {
                    return AddAsNewTranslation(toUpdate);
                }

            }
            catch (Exception ex)
            {
                logger.Error("DataProvider.Confirm", ex);
                return new ImportResult() { Action = (Action)3, ErrorCode = (ErrorCode)142 };
            }
        }

        /// <summary>
        /// Each field container is invalidated before its value is read, so FieldValue reflects the
        /// container's current state. Fields whose value is null are skipped. Only entries in
        /// Fields paired with the given container are added.
        /// </summary>
        private void UpdateTranslationUnit(TranslationUnit unit, TranslationProviderContainer container)
        {
            foreach (var kvp in Fields)
            {
                // Fields holds entries for all providers, so entries paired with a different
                // container are skipped.
                if (kvp.Value != container)
                    continue;
                kvp.Key.InvalidateContainer();
                if (kvp.Key.FieldValue != null)
                    unit.FieldValues.Add(kvp.Key.FieldValue);
            }
        }

        #endregion
        #region helpers
        /// <summary>
        /// Rebuilds every default, which also empties the provider list, fields, filters and stored
        /// credentials.
        /// </summary>
        public void ResetDefaults()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Does nothing when no subscriber is attached; otherwise it resolves fonts for both
        /// languages of the current pair and raises FontFamilyChanged once with both.
        /// </summary>
        public void RaiseFontChanged()
        {
            if (Instance.FontFamilyChanged != null)
            {

                var sourceLanguage = new Language(LanguageDirection.SourceCulture);
                var targetLanguage = new Language(LanguageDirection.TargetCulture);
                var sourceSettings = new LanguageSettings();
                var targetSettings = new LanguageSettings();
                // The lookup depends on Language equality; a language missing from StoredFonts
                // receives the fixed default family at size 11.
                if (Instance.StoredFonts.ContainsKey(sourceLanguage))
                {
                    sourceSettings.FontFamily = Instance.StoredFonts[sourceLanguage].FontFamily;
                    sourceSettings.FontSize = Instance.StoredFonts[sourceLanguage].FontSize;

                }
                else
                {
                    sourceSettings.FontFamily = new FontFamily("Tahoma");
                    sourceSettings.FontSize = 11;

                }
                if (Instance.StoredFonts.ContainsKey(targetLanguage))
                {
                    targetSettings.FontFamily = Instance.StoredFonts[targetLanguage].FontFamily;
                    targetSettings.FontSize = Instance.StoredFonts[targetLanguage].FontSize;

                }
                else
                {
                    targetSettings.FontFamily = new FontFamily("Tahoma");
                    targetSettings.FontSize = 11;

                }
                Instance.FontFamilyChanged(sourceSettings, targetSettings);
            }
        }

        /// <summary>
        /// Before persisting, each stored credential URI adds its host and port to
        /// TranslationServers; a host already present keeps its existing port, so for two URIs on
        /// one host with ports 80 and 443, only the first one seen is recorded.
        /// </summary>
        public void Serialize(string path)
        {
            foreach (System.Collections.Generic.KeyValuePair<System.Uri, UserCredentials> item in StoredCredentials)
            {
                var server = item.Key.Host;
                var port = item.Key.Port;
                if (!TranslationServers.ContainsKey(server))
                {
                    TranslationServers.Add(server, port);
                }
            }

            // The helper writes the file itself; this method only prepares TranslationServers
            // beforehand.
            var sp = new DataProviderSerializationHelper();
            sp.Serialize(path);
        }
        /// <summary>
        /// A false return from the helper shows a warning and keeps the current state; an exception
        /// shows the same warning, logs the error and resets all defaults.
        /// </summary>
        public void Deserialize(string path)
        {
            try
            {
                var sp = new DataProviderSerializationHelper();
                if (!sp.Deserialize(path))
                {
                    System.Windows.MessageBox.Show("Can't fully restore previous state. Xml file may be replaced or corrupted.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Can't fully restore previous state. Xml file may be replaced or corrupted.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                logger.Error("DataProvider.Deserialize", ex);
                Instance.ResetDefaults();
            }
        }


        /// <summary>
        /// Builds a FlowDocument from the Unicode text on a data object and returns the same text
        /// through plain; missing text or any failure yields an empty document and an empty string.
        /// </summary>
        public FlowDocument Extract(System.Windows.IDataObject data, out string plain)
        {
            try
            {
                var hold = data.GetFormats();
                var fd = new FlowDocument();
                var textRange = new TextRange(fd.ContentStart, fd.ContentEnd);
                var unicodeText = (String)data.GetData(System.Windows.DataFormats.UnicodeText);
                // Data without a Unicode text format is not an error: it returns an empty document
                // and an empty plain string.
                if (unicodeText == null)
                {
                    plain = string.Empty;
                    return new FlowDocument();
                }
                // Encoding to UTF-8 and decoding again returns the same text for well-formed
                // strings; the bytes are then loaded into the document's text range.
                var encoding = new System.Text.UTF8Encoding();
                var bytes = encoding.GetBytes(unicodeText);
                var text = encoding.GetString(bytes);

                plain = text;
                using (var ms = new MemoryStream(bytes))
                {
                    textRange.Load(ms, System.Windows.DataFormats.Text);
                }
                return fd;

            }
            catch (Exception ex)
            {
                // Failures are logged at Debug level and the out parameter is still assigned, as
                // the compiler requires on every exit path.
                logger.Debug("DataProvider.Extract", ex);
                plain = string.Empty;

                return new FlowDocument();
            }
        }

        /// <summary>
        /// Copies only the document's plain text to the clipboard and returns false, after logging
        /// a warning, if setting the clipboard throws.
        /// </summary>
        public bool PopulateClipboard(FlowDocument content)
        {
            try
            {
                System.Windows.Clipboard.SetData(System.Windows.DataFormats.Text, content.ToPlain());
                return true;
            }
            catch (Exception ex)
            {
                logger.Warn("DataProvider.PopulateClipboard\nClipboard is not accessible.", ex);
                return false;
            }

        }
        /// <summary>
        /// Replaces the provider, field and filter collections on Instance with empty ones;
        /// InitializeDefaults replaces these same collections again.
        /// </summary>
        public void InitializeCollections()
        {
            Instance.TranslationProviders = new System.Collections.ObjectModel.ObservableCollection<TranslationProviderContainer>();
            Instance.Fields = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<FieldPairContainer, TranslationProviderContainer>>();
            Instance.Filters = new System.Collections.ObjectModel.ObservableCollection<Garletor.LanguagePlatform.TranslationMemory.Filter>();
        }
        /// <summary>
        /// Every assignment targets Instance, so calling this on a DataProvider that is no longer
        /// the static instance changes the static instance rather than this object.
        /// </summary>
        public void InitializeDefaults()
        {
            Instance.StoredCredentials = new Dictionary<Uri, UserCredentials>();
            Instance.TranslationServers = new Dictionary<string, int>();
            Instance.SearchSettings = new SearchSettings();
            // The source culture follows the current thread culture while the target culture is
            // fixed; the assignment raises LanguageDirectionChanged.
            Instance.LanguageDirection = new LanguagePair(System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
            Instance.MinScore = 70;
            Instance.MaxResult = 5;
            Instance.MinConcordanceScore = 70;
            Instance.MaxConcordanceResult = 30;
            Instance.SearchMode = SearchMode.FullSearch;
            Instance.ApplyBestMatch = true;
            Instance.MissingFormattingPenalty = 1;
            Instance.DifferentFormattingPenalty = 1;
            Instance.MulitplyTranslationPenalty = 1;
            Instance.AutoLocalizationPenalty = 0;
            Instance.TextReplacementPenalty = 0;
            Instance.TargetDocument = new FlowDocument();
            Instance.SourceDocument = new FlowDocument();

            Instance.StoredFonts = new Dictionary<Language, LanguageSettings>();
            Instance.AlwaysOnTop = false;
            Instance.AutoActivate = true;
            Instance.ShowFields = true;
            Instance.ShowFieldsCount = 3;
            Instance.Fields = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<FieldPairContainer, TranslationProviderContainer>>();
            Instance.Filters = new System.Collections.ObjectModel.ObservableCollection<Garletor.LanguagePlatform.TranslationMemory.Filter>();
            Instance.LookupResults = new List<KeyValuePair<SearchResult, TranslationProviderContainer>>();
            Instance.ShowAll = true;
            Instance.SourceDocument = new FlowDocument();
            Instance.TargetDocument = new FlowDocument();
            Instance.TranslationProviders = new System.Collections.ObjectModel.ObservableCollection<TranslationProviderContainer>();
            Instance.WindowSize = new Point(400, 600);
            Instance.ProjectTemplates = new System.Collections.ObjectModel.ObservableCollection<sdlmvvm.ViewModels.ApplyProjectTemplate>();

        }
        /// <summary>
        /// Wraps the text in a single run inside a single paragraph.
        /// </summary>
        private FlowDocument StringToFlow(string text)
        {
            var run = new Run(text);
            var par = new Paragraph(run);
            return new FlowDocument(par);
        }

        /// <summary>
        /// Only MinScore is set, to 100, so callers accept nothing but exact matches; every other
        /// setting keeps its default.
        /// </summary>
        public SearchSettings GetExactMatchSearchSettings()
        {
            var settings = new SearchSettings();

            settings.MinScore = 100;
            return settings;
        }
        /// <summary>
        /// Chooses target-side or source-side concordance mode and takes score and result limits
        /// from the current options, for example 70 and 30 after a reset.
        /// </summary>
        private SearchSettings GetConcordanceSearchSettings(bool isTarget)
        {
            var concordanceSettings = new SearchSettings();
            concordanceSettings.Mode = isTarget ? SearchMode.TargetConcordanceSearch : SearchMode.ConcordanceSearch;
            concordanceSettings.MinScore = Instance.MinConcordanceScore;
            concordanceSettings.MaxResults = Instance.MaxConcordanceResult;
            return concordanceSettings;
        }
        /// <summary>
        /// Sublanguage matching is checked on import, and when a matching unit already exists its
        /// field values are merged with the incoming ones instead of being replaced.
        /// </summary>
        public ImportSettings GetImportSettings()
        {
            var importSettings = new ImportSettings();

            importSettings.CheckMatchingSublanguages = true;
            importSettings.ExistingFieldsUpdateMode = ImportSettings.FieldUpdateMode.Merge;
            return importSettings;
        }

        /// <summary>
        /// Builds a unit from the plain text of both documents in the given language pair; if
        /// building fails, the error is logged and a partly filled unit is still returned with its
        /// confirmation level, format and origin set.
        /// </summary>
        public TranslationUnit CreateNewTranslationUnit(LanguagePair languageDirection)
        {
            TranslationUnit tu = new TranslationUnit();
            try
            {
                tu.SourceSegment = new Segment(languageDirection.SourceCulture);
                tu.SourceSegment.Add(SourceDocument.ToPlain());
                tu.TargetSegment = new Segment(languageDirection.TargetCulture);
                tu.TargetSegment.Add(TargetDocument.ToPlain());
                SetTUUserName(tu);

            }
            catch (Exception ex)
            {
                logger.Error("DataProvider.CreateNewTranslationUnit", ex);
            }
            // These properties are set outside the try block, so they apply even when building a
            // segment throws.
            tu.ConfirmationLevel = ConfirmationLevel.ApprovedTranslation;
            tu.Format = (TranslationUnitFormat)0;
            tu.Origin = TranslationUnitOrigin.TM;
            tu.Trim();
            return tu;
        }

        /// <summary>
        /// Creates a new Filters list on every call, so filters removed from Instance.Filters since
        /// the last lookup no longer apply; Contains drops repeated entries, so a filter listed
        /// twice is added once.
        /// </summary>
        private void UpdateFilterSettings()
        {
            SearchSettings.Filters = new List<Garletor.LanguagePlatform.TranslationMemory.Filter>();

            foreach (var item in Instance.Filters)
            {
                if (!SearchSettings.Filters.Contains(item))
                {
                    SearchSettings.Filters.Add(item);
                }
            }

        }
        /// <summary>
        /// Sets the change, creation and use user fields all to the operating-system user name of
        /// the running process.
        /// </summary>
        private void SetTUUserName(TranslationUnit tu)
        {
            tu.SystemFields.ChangeUser = Environment.UserName;
            tu.SystemFields.CreationUser = Environment.UserName;
            tu.SystemFields.UseUser = Environment.UserName;
        }

        #endregion
    }
}
