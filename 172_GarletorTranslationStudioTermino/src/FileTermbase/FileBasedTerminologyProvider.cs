/*
 * Wraps a LocalFileTermbase opened from a local file whose path travels in a URI with the
 * "sdltb.file" scheme, and serves it through the provider, viewer, import, export and metrics
 * interfaces. The constructor only stores the URI, and Initialize opens the file under a lock
 * shared by every instance. Most public members first call ErrorIfNotInitialized, which throws
 * ConnectionException until initialization has run. Definitions, filters, layouts, input models
 * and languages come as XML from the termbase, are parsed by the XML processors and cached in
 * fields on first use. InitTermbaseInfo fills Browse and Entries, and DeleteEntry relies on
 * Entries being set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Exceptions;
using Garletor.TranslationStudio.Terminology.Common;
using Garletor.TranslationStudio.Terminology.Common.Entities;
using Garletor.TranslationStudio.Terminology.Common.Entries;
using Garletor.TranslationStudio.Terminology.Common.XmlProcessor;
using Garletor.TranslationStudio.Terminology.Search;
using Garletor.TranslationStudio.Terminology.TermbaseViewer;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Base;
using Entry = Garletor.TranslationResourcesApi.TB.Entry;
using Garletor.Desktop.Logger;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Terminology.FileTermbase
{
    public class FileBasedTerminologyProvider : IFileBasedTerminologyProvider, ITerminologyProvider, IDisposable, ITerminologyExport, ITerminologyImport, ITermbaseMetrics, ITermbaseViewerTerminologyProvider
    {
        public const string TermbaseExtension = "sdltb";
        /// <summary>
        /// Prefix placed in front of an ordinary URI scheme; GetTermbaseFile strips it again to
        /// recover a file URI.
        /// </summary>
        private const string FileBasedTermbaseUriSchemePrefix = "sdltb.";
        private const string FileBasedTermbaseUriScheme = FileBasedTermbaseUriSchemePrefix + "file";
        private static readonly ILogger Log = LogProvider.GetLogger(typeof(FileBasedTerminologyProvider).FullName);
        /// <summary>
        /// Static, so the lock in Initialize serializes opening across all provider instances, not
        /// just within one.
        /// </summary>
        private static readonly object _syncRoot = new object();
        private const string XdtFilePath = "xdtFilePath";
        private const string TermbaseName = "termbaseName";
        /// <summary>
        /// Built once by GetDefinition from the termbase definition XML and reused afterwards.
        /// </summary>
        private Definition TermbaseDefinition;
        private readonly LocalFileTermbase Termbase;
        /// <summary>
        /// Set by Initialize from Termbase.IsUpToDate; IsProviderUpToDate reports it.
        /// </summary>
        private bool ProviderIsUpToDate;

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get;  private set; }
        public Uri Uri { get; set; }
        public TerminologyProviderType Type { get; set; }
        public bool IsReadOnly { get; }
        public bool SearchEnabled { get; set; }
        public Definition Definition { get { return GetDefinition(); } }
        public string DefinitionXml { get { return Termbase.TbDefinition; } }
        public string SchemaXml { get; private set; }
        public FilterDefinition ActiveFilter
        {
            get
            {
                var id = Termbase.GetActiveFilterId();
                // An ID of 0 means no active filter; any other ID must match a filter from
                // GetFilters, or First throws.
                return id == 0 ? null : GetFilters().First(f => f.ID == id);
            }
            // Setting null clears the filter by passing ID 0, matching the convention of the
            // getter.
            set { Termbase.SetActiveFilter(value == null ? 0 : value.ID); }
        }
        public bool IsInitialized { get; private set; }
        public int TotalTermCount { get { return GetTermCount(); } }
        private IList<FilterDefinition> Filters;
        private IList<ILanguage> Languages;
        private List<ILayoutDefinition> _layoutDefinitions;
        private List<IInputModelDefinition> _inputModelDefinitions;
        private List<IFilterDefinition> _filterDefinitions;
        public List<IFilterDefinition> FilterDefinitions => GetFiltersFromXML();
        public List<ILayoutDefinition> LayoutDefinitions => GetLayoutDefinitions();
        public List<IInputModelDefinition> InputModelDefinitions => GetInputModelDefinitions();
        public bool IsLocal => true;
        public string Path { get; private set; }
        public string CopyrightText { get; private set; }
        public IMEntries Entries { get; private set; }
        public ITermbaseBrowser Browse { get; private set; }

        private ITermbaseAccessPermissions _termbaseAccessPermissions;
        /// <summary>
        /// The permissions are read from the termbase on first access and then kept for the life of
        /// the provider.
        /// </summary>
        public ITermbaseAccessPermissions AccessPermissions => _termbaseAccessPermissions ?? (_termbaseAccessPermissions = Termbase.GetTermbaseAccessPermissions());

        public FileBasedTerminologyProvider(Uri terminologyProviderUri)
        {
            // No file access happens here; the termbase is opened only when Initialize runs.
            Uri = terminologyProviderUri;
            Termbase = new LocalFileTermbase();
            CallbackServiceWrapper.InitCallbackService();
        }

        public bool Initialize()
        {
            try
            {
                lock (_syncRoot)
                {
                    if (!IsInitialized)
                    {
                        // Turns the "sdltb."-prefixed URI back into a local path before checking
                        // that the file exists.
                        var path = GetTermbaseFile(Uri);
                        if (!File.Exists(path))
                        {
                            throw new FileNotFoundException();
                        }
                        if (Termbase.Open(path))
                        {
                            // An out-of-date termbase is closed straight away, and the fields
                            // below stay unset; IsInitialized still becomes true, so callers learn
                            // the state through IsProviderUpToDate.
                            ProviderIsUpToDate = Termbase.IsUpToDate();
                            if (!ProviderIsUpToDate)
                            {
                                Termbase.Close();
                            }
                            else
                            {
                                // Id and Path both hold the full file path, so two providers for
                                // the same file get equal Ids.
                                Termbase.CheckMatrixFiles();
                                Id = path;
                                Path = path;
                                Name = Termbase.TbName;
                                Type = TerminologyProviderType.FileBased;
                                SearchEnabled = true;
                                LoadTermbaseFields();
                            }
                        }
                        // Reached whether Open succeeded or not, so a second call returns true
                        // without reopening.
                        IsInitialized = true;
                    }
                    return true;
                }
            }
            catch (FileNotFoundException)
            {
                // Any FileNotFoundException, from the explicit check or from Open, is replaced by
                // a new one without details.
                throw new FileNotFoundException();
            }
            catch (AccessViolationException)
            {
                // Rethrown without logging, unlike the general case below.
                throw;
            }
            catch (Exception ex)
            {
                Log.LogError(ex, "Local login error was encountered. Exception: {0}");
                throw;
            }
        }

        public bool Uninitialize()
        {
            // Calling this twice is harmless; only the first call closes the termbase.
            if (IsInitialized)
            {
                Termbase.Close();
                IsInitialized = false;
            }
            return true;
        }

        public void Dispose()
        {
            Uninitialize();
        }

        /// <summary>
        /// Reads the description and schema from the definition XML; a missing TermbaseDescription
        /// node yields an empty description.
        /// </summary>
        private void LoadTermbaseFields()
        {
            var xdoc = new System.Xml.XmlDocument();
            xdoc.LoadXml(Termbase.TbDefinition);
            var la = xdoc.SelectSingleNode("//TermbaseDescription");
            Description = la == null ? "" : la.InnerText;
            // The path is relative to the document node, so it matches only when Output is the
            // root element.
            la = xdoc.SelectSingleNode("Output/Schema");
            SchemaXml = la.InnerXml;
        }

        public bool IsProviderUpToDate()
        {
            // Throws before initialization, so the flag is never read while it is still at its
            // default.
            ErrorIfNotInitialized();
            return ProviderIsUpToDate;
        }

        private void ErrorIfNotInitialized()
        {
            if (!IsInitialized)
            {
                throw new ConnectionException(Uri);
            }
        }

        public static bool SupportsUri(Uri terminologyProviderUri)
        {
            return string.Equals(terminologyProviderUri.Scheme, FileBasedTermbaseUriScheme, StringComparison.OrdinalIgnoreCase);
        }

        public static Uri GetTermbaseUri(string path)
        {
            var termbaseUri = new Uri(path);
            termbaseUri = termbaseUri.IsUnc ? new Uri(FileBasedTermbaseUriSchemePrefix + termbaseUri.AbsoluteUri) : new Uri(FileBasedTermbaseUriScheme + @"://" + SanitizePath(path));
            return termbaseUri;
        }

        protected string GetTermbaseFile(Uri uri)
        {
            if (uri.OriginalString.StartsWith(FileBasedTermbaseUriSchemePrefix))
            {
                var originalString = uri.OriginalString.Replace(FileBasedTermbaseUriSchemePrefix, string.Empty).Trim();
                uri = new Uri(originalString);
            }
            // A URI without the prefix is used as it stands, so a plain file URI also works.
            return uri.LocalPath;
        }

        private static string SanitizePath(string path)
        {
            // Without this, '#' would start a URI fragment and cut the path short.
            return path.Replace("#", "%23");
        }

        public IList<FilterDefinition> GetFilters()
        {
            ErrorIfNotInitialized();
            // Keeps only the ID and name of each filter; this list is cached separately from the
            // full definitions.
            if (Filters == null)
            {
                var fd = GetFiltersFromXML();
                Filters = fd.Select(f => new FilterDefinition { ID = f.ID, Name = f.Name }).ToList();
            }
            return Filters;
        }

        private List<IFilterDefinition> GetFiltersFromXML()
        {
            // An empty cached list counts as not loaded, so a termbase with no filters is queried
            // again on every call. This method does not check initialization itself.
            if (_filterDefinitions == null || !_filterDefinitions.Any())
            {
                var xml = Termbase.GetFiltersXml();
                _filterDefinitions = FileBasedTerminologyProviderXmlProcessor.CreateFilterDefinitions(xml);
                foreach (var filter in _filterDefinitions)
                {
                    // Each definition is followed by a separate call that fetches its full XML by
                    // ID.
                    filter.Content = Termbase.GetObjectXMLRepresentation(filter.ID);
                }
            }
            return _filterDefinitions;
        }

        private List<ILayoutDefinition> GetLayoutDefinitions()
        {
            ErrorIfNotInitialized();
            // Follows the same lazy pattern as the filters: a missing or empty cache triggers a
            // reload, then one XML fetch per layout.
            if (_layoutDefinitions == null || !_layoutDefinitions.Any())
            {
                var xml = Termbase.GetLayoutDefinitionsXml();
                _layoutDefinitions = FileBasedTerminologyProviderXmlProcessor.CreateLayoutDefinitions(xml);
                foreach (var layout in _layoutDefinitions)
                {
                    layout.Content = Termbase.GetObjectXMLRepresentation(layout.ID);
                }
            }
            return _layoutDefinitions;
        }

        private List<IInputModelDefinition> GetInputModelDefinitions()
        {
            ErrorIfNotInitialized();
            // Follows the same lazy pattern for input models, with one GetObjectXMLRepresentation
            // call per model.
            if (_inputModelDefinitions == null || !_inputModelDefinitions.Any())
            {
                var xml = Termbase.GetInputModelDefinitionsXml();
                _inputModelDefinitions = FileBasedTerminologyProviderXmlProcessor.CreateInputModelDefinitions(xml);
                foreach (var inputModel in _inputModelDefinitions)
                {
                    inputModel.Content = Termbase.GetObjectXMLRepresentation(inputModel.ID);
                }
            }
            return _inputModelDefinitions;
        }

        private Definition GetDefinition()
        {
            ErrorIfNotInitialized();
            if (TermbaseDefinition == null)
            {
                TermbaseDefinition = ReadTermbaseDefinition();
            }
            return TermbaseDefinition;
        }

        private Definition ReadTermbaseDefinition()
        {
            DefinitionFieldsEntity langFieldsEntity;
            DefinitionFieldsEntity termDefFields;
            string defXmlStr = Termbase.TbDefinition;
            // The language-level and term-level field lists come back through out parameters, next
            // to the entry-level fields in the entity.
            TermbaseDefinitionEntity termbaseDefinitionEntity = TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(defXmlStr, out langFieldsEntity, out termDefFields);
            // Merges the field sets into langFieldsEntity, so the result holds language, then
            // term, then entry fields. The entity list is modified in place.
            langFieldsEntity.AddRange(termDefFields);
            langFieldsEntity.AddRange(termbaseDefinitionEntity.Fields);
            IEnumerable<DescriptiveField> descriptiveFields = langFieldsEntity.Select(f => new DescriptiveField
            {
                Label = f.Label,
                Level = f.Level,
                Mandatory = f.Mandatory,
                Multiple = f.Multiple,
                PickListValues = f.PickListValues,
                Type = f.Type,
                ShowInUI = !string.Equals(f.Label, "TD Name", StringComparison.InvariantCultureIgnoreCase)
            });
            IEnumerable<DefinitionLanguage> defLanguages = termbaseDefinitionEntity.Indices.Select(idx => new DefinitionLanguage
            {
                IsBidirectional = idx.IsBidirectional,
                Name = idx.Label,
                Locale = (CultureCode)new CultureInfo(CultureUtilities.GetValidLocale(idx.Locale)),
                TargetOnly = idx.TargetOnly
            });
            var termbaseDefinition = new ProviderTermbaseDefinition(descriptiveFields, defLanguages, defXmlStr);
            return termbaseDefinition;
        }

        [ExcludeFromCodeCoverage]
        public Entry GetEntry(int id)
        {
            ErrorIfNotInitialized();
            var entryXml = Termbase.TermbaseGetConcept(id);
            // A concept that the termbase does not return gives null instead of an exception.
            if (string.IsNullOrEmpty(entryXml))
            {
                return null;
            }
            // The stored XML is decompressed before parsing, and ProviderEntry keeps that
            // decompressed text.
            entryXml = EntryXmlProcessor.DecompressEntryXml(entryXml);
            EntryEntity entity = EntryXmlProcessor.GetEntryEntity(entryXml);
            if (entity == null)
            {
                return null;
            }
            return new ProviderEntry(entryXml, entity);
        }

        public EntryEntity GetEntryEntity(int id)
        {
            ErrorIfNotInitialized();
            // Unlike GetEntry, an empty result is not checked here and goes straight to
            // decompression.
            string entryXml = Termbase.TermbaseGetConcept(id);
            entryXml = EntryXmlProcessor.DecompressEntryXml(entryXml);
            EntryEntity entity = EntryXmlProcessor.GetEntryEntity(entryXml);
            if (entity != null)
            {
                // Attaches the decompressed XML so callers get the raw entry along with the parsed
                // entity.
                entity.Content = entryXml;
            }
            return entity;
        }

        public List<int> GetEntriesIDs()
        {
            // Asks for IDs from offset 0 up to the current entry count; TotalTermCount checks
            // initialization on the way.
            var conceptIdsXml = Termbase.GetConceptIDsXml(0, TotalTermCount);
            List<int> entryIds = EntryXmlProcessor.GetEntryIDs(conceptIdsXml);
            return entryIds;
        }

        public IList<ILanguage> GetLanguages()
        {
            ErrorIfNotInitialized();
            // Read once from the termbase and cached; later changes to the termbase languages are
            // not seen.
            if (Languages == null)
            {
                var langsXml = Termbase.LanguagesRead();
                Languages = TermbaseProviderLanguage.FromXml(langsXml);
            }
            return Languages;
        }

        public IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired)
        {
            ErrorIfNotInitialized();
            // The mode is encoded as leading control characters in the query text, not as a
            // separate argument.
            string preparedText = AddControlCharacters(text, mode);
            // A null destination language is passed as an empty string, so the search runs with
            // source language only.
            string destinationLanguage = destination != null ? destination.Name : string.Empty;
            // The source language name is passed twice, and results start at offset 0, capped at
            // maxResultsCount.
            var searchResultsXml = Termbase.TermbaseSearch(targetRequired, source.Name, preparedText, 0, maxResultsCount, source.Name, destinationLanguage, false);
            return FileBasedTerminologyProviderXmlProcessor.SearchResultConvertor(searchResultsXml);
        }

        /// <summary>
        /// Examples: fuzzy "house" becomes "#house", fuzzy "&amp;house" becomes "#$house", wildcard
        /// "hou" becomes "#*hou"; every other mode passes the text unchanged.
        /// </summary>
        private static string AddControlCharacters(string text, SearchMode mode)
        {
            string preparedText;
            switch (mode)
            {
                case SearchMode.FuzzySearch:
                    // '#' means fuzzy text search
                    var sb = new StringBuilder("#");
                    DisableBatchFuzzyTextSearch(text, sb);
                    preparedText = sb.ToString();
                    break;
                case SearchMode.WildcardSearch:
                    // '#' means fuzzy text search, '*' means wildcard search
                    preparedText = @"#*" + text;
                    break;
                default:
                    preparedText = text;
                    break;
            }
            return preparedText;
        }

        private static void DisableBatchFuzzyTextSearch(string text, StringBuilder sb)
        {
            // Only a leading '&' is swapped for '$'; an '&' anywhere else stays in the text.
            if (text.StartsWith("&"))
            {
                // '$' means disable batch fuzzy search
                sb.Append("$").Append(text.Substring(1));
            }
            else
            {
                sb.Append(text);
            }
        }

        public List<IMHitTerm> Search(string query, string index, int maxHits)
        {
            // Passes straight through to the termbase without the initialization check used by the
            // other search.
            return Termbase.Search(maxHits, index, query);
        }

        public void SetDefault(bool value)
        {
            return;
        }

        private int GetTermCount()
        {
            // Asks the termbase on each call; the count is not cached.
            ErrorIfNotInitialized();
            var cnt = Termbase.GetEntriesCount();
            return cnt;
        }

        public void Export(TerminologyExportType exportFormatType, string path)
        {
            Export(exportFormatType, path, null);
        }

        public void Export(TerminologyExportType exportFormatType, string path, Dictionary<string, string> exportProperties)
        {
            ErrorIfNotInitialized();
            // MTF is the only export format; any other value throws
            // UnsupportedExportFileFormatException.
            if (exportFormatType == TerminologyExportType.Mtf)
            {
                var exporter = new FileBasedTermbaseMtfExporter();
                exporter.Export(Termbase, path, exportProperties);
                return;
            }
            throw new UnsupportedExportFileFormatException(exportFormatType);
        }

        public void Import(TerminologyImportType importType, string importFile, string termbaseDefinition = null)
        {
            var importProperties = new Dictionary<string, string>();

            // The definition file path goes in under the "xdtFilePath" key, which
            // ImportTermbaseMtf needs before it will import anything.
            if (termbaseDefinition != null)
                importProperties.Add(XdtFilePath, termbaseDefinition);

            Import(importType, new List<string> {importFile}, importProperties);
        }

        public void Import(TerminologyImportType importType, List<string> importFiles, Dictionary<string, string> importProperties = null)
        {
            // MTF is the only import format; any other type throws
            // UnsupportedImportFileFormatException.
            if (importType == TerminologyImportType.Mtf)
            {
                ImportTermbaseMtf(importFiles, importProperties);
                return;
            }
            throw new UnsupportedImportFileFormatException(importType);
        }

        private void ImportTermbaseMtf(List<string> importFiles, Dictionary<string, string> importProperties = null)
        {
            try
            {
                string termbaseDefinitionPath;
                // Without a definition path the method returns quietly and nothing is imported.
                if (importProperties == null || !importProperties.TryGetValue(XdtFilePath, out termbaseDefinitionPath))
                {
                    return;
                }
                string termbaseName;
                // The name is optional; if it is missing, GetTermbase derives one from the file
                // name.
                importProperties.TryGetValue(TermbaseName, out termbaseName);
                GetTermbase(termbaseDefinitionPath, termbaseName);
                var importer = new FileBasedTermbaseMtfImporter();
                importer.Import(Termbase, importFiles, importProperties);
                // Closes the termbase after import, so the provider must be initialized again
                // before further use.
                Uninitialize();
            }
            catch (Exception e)
            {
                // Every failure, including one from GetTermbase, is wrapped as an MTF import
                // exception carrying the cause.
                throw new TermbaseImportException(TerminologyImportType.Mtf, e);
            }
        }


        private void GetTermbase(string termbaseDefinitionPath, string termbaseName)
        {
            var termbaseFile = GetTermbaseFile(Uri);
            // An existing file is opened through Initialize, and the definition file is not read
            // in that case.
            if (File.Exists(termbaseFile))
            {
                Initialize();
                return;
            }
            if (string.IsNullOrEmpty(termbaseName))
            {
                // For C:\tb\terms.sdltb the default name is "terms".
                termbaseName = System.IO.Path.GetFileNameWithoutExtension(termbaseFile);
            }
            var d = new TermbaseDefinition { Name = termbaseName, Definition = File.ReadAllText(termbaseDefinitionPath), Path = termbaseFile };
            Termbase.Create(d);
            // Marks the provider as initialized after creation without running Initialize, so Id,
            // Name, Description and SchemaXml stay unset on this path.
            IsInitialized = true;
        }

        public ITermbaseViewerTerminologyProvider InitTermbaseInfo(CultureCode sourceLocale, CultureCode targetLocale)
        {
            // Tries an exact locale name first, then falls back to the region-neutral name, so a
            // target of de-DE can match a termbase language defined as de.
            var sourceLanguage = GetLanguageByName(sourceLocale);
            if (string.IsNullOrEmpty(sourceLanguage))
            {
                sourceLanguage = GetLanguageByRegionNeutralName(sourceLocale);
            }
            var destinationLanguage = GetLanguageByName(targetLocale);
            if (string.IsNullOrEmpty(destinationLanguage))
            {
                destinationLanguage = GetLanguageByRegionNeutralName(targetLocale);
            }
            // Reads SchemaXml, which Initialize fills only for an up-to-date termbase.
            CopyrightText = SchemaXmlProcessor.GetCopyrightText(SchemaXml);
            Browse = Termbase.GetBrowser(sourceLanguage, destinationLanguage);
            // Loads every entry at once; DeleteEntry later removes from this collection, so this
            // method must run before DeleteEntry.
            Entries = Termbase.LoadAllEntries();
            return this;
        }

        private string GetLanguageByRegionNeutralName(CultureCode language)
        {
            // Returns the termbase name of the first matching language, or null if none matches.
            return Definition.Languages.FirstOrDefault(t => t.Locale.RegionNeutralName.Equals(language.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase))?.Name;
        }

        private string GetLanguageByName(CultureCode language)
        {
            return Definition.Languages.FirstOrDefault(t => t.Locale.Name.Equals(language.Name, StringComparison.InvariantCultureIgnoreCase))?.Name;
        }

        public int AddBLOB(int entryID, string tag, string blob)
        {
            return Termbase.AddBLOB(entryID, tag, blob);
        }

        public string GetEntryClassesUnknown()
        {
            return Termbase.GetEntryClassesUnknown();
        }

        public void DeleteEntry(int id)
        {
            Termbase.DeleteEntry(id);
            // Keeps the loaded Entries in step with the termbase after the delete. Entries is set
            // only by InitTermbaseInfo.
            Entries.RemoveEntry(id);
        }
    }
}
