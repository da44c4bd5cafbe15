/*
 * Copies translation units found by an earlier TM lookup into project translation memories.
 * InitializeProcessor must run first, because ProcessParagraphUnit throws while no lookup is set.
 * For each unlocked, non-structure paragraph, every lookup result from a non-project cascade entry
 * goes to an importer, unless its origin is machine translation. That importer writes to the
 * project cascade entry tied to the same main provider item and document language pair. Importers
 * are cached per main provider item, written out in batches, and flushed in Complete, with the
 * cancel delegate checked along the way.
 */
using System;
using System.Collections.Concurrent;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.ProjectTm
{
    class ProjectTmContentProcessor : AbstractBilingualFileTypeComponent, IBilingualContentHandler
    {
        private readonly TaskCancelledDelegate _checkCancel;
        private ITranslationMemoryLookup _translationMemoryLookup;
        private ILanguageDirection _languageDirection;
        /// <summary>
        /// One importer per main provider item, so all results from the same main TM share one
        /// buffer and one set of already imported ids.
        /// </summary>
        private readonly ConcurrentDictionary<ITranslationProviderItem, ProjectTmDataImporter> _importersCache;

        public ProjectTmContentProcessor(TaskCancelledDelegate checkCancel)
        {
            _checkCancel = checkCancel;
            _importersCache = new ConcurrentDictionary<ITranslationProviderItem, ProjectTmDataImporter>();
        }

        public TranslationMemoryLookupContentProcessor TranslationMemoryLookupContentProcessor { get; private set; }

        /// <summary>
        /// Stores the language direction, which later supplies the language pair and the projects
        /// provider, and takes the lookup from the given processor.
        /// </summary>
        public void InitializeProcessor(ILanguageDirection languageDirection, TranslationMemoryLookupContentProcessor tmLookupContentProcessor)
        {
            _checkCancel();

            _languageDirection = languageDirection;
            TranslationMemoryLookupContentProcessor = tmLookupContentProcessor;
            _translationMemoryLookup = tmLookupContentProcessor.TranslationMemoryLookup;
        }

        /// <summary>
        /// Only server-based directions refresh their cached unit count; for any other direction
        /// the as cast yields null and the call is skipped.
        /// </summary>
        public void UpdateCachedTranslationUnitCounts()
        {
            _checkCancel();

            foreach (var tmImporter in _importersCache.Values)
            {
                (tmImporter.TranslationMemoryLanguageDirection as ServerBasedTranslationMemoryLanguageDirection)?.UpdateCachedTranslationUnitCount();
            }
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _checkCancel();
            // Without InitializeProcessor no results can be read, so this is an error rather than
            // an empty paragraph.
            if (_translationMemoryLookup == null)
            {
                throw new AutomaticTaskException("Invalid TranslationMemoryLookup");
            }

            if (paragraphUnit == null)
            {
                return;
            }

            if (paragraphUnit.IsStructure)
            {
                return;
            }

            // Any lock type other than Unlocked skips the whole paragraph, so locked content never
            // reaches a project TM.
            if (paragraphUnit.Properties.LockType != LockTypeFlags.Unlocked)
            {
                return;
            }

            foreach (var segmentPair in paragraphUnit.SegmentPairs)
            {
                // Results are keyed by paragraph unit id and segment id; null or an empty list
                // means this segment had no match.
                var tmLookupResults = _translationMemoryLookup.GetSearchResults(paragraphUnit.Properties.ParagraphUnitId, segmentPair.Properties.Id);

                if (tmLookupResults == null || tmLookupResults.Count == 0)
                {
                    continue;
                }

                foreach (var tmLookupResult in tmLookupResults)
                {
                    _checkCancel();

                    if (tmLookupResult.MemoryTranslationUnit == null)
                    {
                        continue;
                    }

                    // Units from machine translation, adaptive MT or NMT are never copied into a
                    // project TM.
                    if (tmLookupResult.MemoryTranslationUnit.Origin == TranslationUnitOrigin.MachineTranslation ||
                        tmLookupResult.MemoryTranslationUnit.Origin == TranslationUnitOrigin.AdaptiveMachineTranslation ||
                        tmLookupResult.MemoryTranslationUnit.Origin == TranslationUnitOrigin.Nmt)
                    {
                        continue;
                    }

                    //must be in the cascade, so no check
                    var cascade = TranslationMemoryLookupContentProcessor.Cascade;
                    // The result's CascadeEntryIndex selects the entry that produced this unit.
                    var cascadeEntry = cascade.CascadeEntries[tmLookupResult.CascadeEntryIndex];

                    // Units that already came from a project TM are skipped, so only units from
                    // main TMs are imported.
                    if (cascadeEntry.ProjectCascadeEntryData.ProjectCascadeEntryType == ProjectCascadeEntryType.Project)
                    {
                        continue;
                    }

                    _checkCancel();

                    // Null means the main entry is not a TM language direction, and the unit is
                    // dropped without error.
                    var projectTmImporter = GetProjectTmImporter(cascade, cascadeEntry);

                    if (projectTmImporter == null)
                    {
                        continue;
                    }

                    _checkCancel();

                    projectTmImporter.AddTranslationUnit(tmLookupResult.MemoryTranslationUnit);
                }
            }
        }

        /// <summary>
        /// Writes the last partial batch of each importer; without this call, units below the
        /// buffer size would never reach the TM.
        /// </summary>
        public void Complete()
        {
            _checkCancel();
            FlushImporters();
        }

        /// <summary>
        /// Required by IBilingualContentHandler; nothing is needed per document or file.
        /// </summary>
        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
        }

        public void FileComplete()
        {
        }

        private void FlushImporters()
        {
            foreach (var pair in _importersCache)
            {
                pair.Value.Flush();
            }
        }

        /// <summary>
        /// Returns the cached importer for the main entry's provider item or builds one. It returns
        /// null when the main entry is not a TM direction. It throws when the main item lists no
        /// project provider items or when no matching project entry has a TM direction.
        /// </summary>
        private ProjectTmDataImporter GetProjectTmImporter(ProjectCascade cascade, ProjectCascadeEntry mainCascadeEntry)
        {
            var mainTranslationProviderItem = mainCascadeEntry.ProjectCascadeEntryData.TranslationProviderItem;

            if (_importersCache.TryGetValue(mainTranslationProviderItem, out var value))
            {
                return value;
            }

            if (!(mainCascadeEntry.TranslationProviderLanguageDirection is ITranslationMemoryLanguageDirection mainTranslationMemoryLanguageDirection))
            {
                return null;
            }

            var mainProjectTranslationProviderItems = mainCascadeEntry.ProjectCascadeEntryData.ProjectCascadeEntryItem.ProjectTranslationProviderItems;

            if (mainProjectTranslationProviderItems.Count <= 0)
            {
                throw new AutomaticTaskException(StringResources.ProjectTmDoesNotExistForLanguageDirection);
            }

            // The pair comes from the file's language direction, so the project TM must match the
            // document's languages, not just the main TM's.
            var languagePair = new LanguagePair(_languageDirection.SourceLanguage.CultureInfo, _languageDirection.TargetLanguage.CultureInfo);
            var projectCascadeEntry = GetProjectCascadeEntry(cascade, mainCascadeEntry, languagePair);

            if (!(projectCascadeEntry?.TranslationProviderLanguageDirection is ITranslationMemoryLanguageDirection translationMemoryLanguageDirection))
            {
                throw new AutomaticTaskException(StringResources.ProjectTmDoesNotExistForLanguageDirection);
            }

            var importer = new ProjectTmDataImporter(translationMemoryLanguageDirection, _languageDirection.Configuration.ProjectsProvider);

            // If another thread stored an importer for the same item first, GetOrAdd returns that
            // one and the importer built here is discarded.
            return _importersCache.GetOrAdd(mainTranslationProviderItem, importer);
        }

        /// <summary>
        /// Returns the first Project-type entry whose MainTranslationProviderItem equals the main
        /// item and whose source and target names match the pair, or null if none does.
        /// </summary>
        private ProjectCascadeEntry GetProjectCascadeEntry(ProjectCascade cascade, ProjectCascadeEntry mainCascadeEntry, LanguagePair languagePair)
        {
            var mainTranslationProviderItem = mainCascadeEntry.ProjectCascadeEntryData.TranslationProviderItem;

            foreach (var cascadeEntry in cascade.CascadeEntries)
            {
                if (cascadeEntry.ProjectCascadeEntryData.ProjectCascadeEntryType != ProjectCascadeEntryType.Project)
                {
                    continue;
                }

                if (!Equals(cascadeEntry.ProjectCascadeEntryData.ProjectCascadeEntryItem.MainTranslationProviderItem, mainTranslationProviderItem))
                {
                    continue;
                }

                // Both names are lowercased invariantly before the ordinal comparison, so "en-US"
                // matches "en-us".
                if (string.CompareOrdinal(cascadeEntry.TranslationProviderLanguageDirection.SourceLanguage.Name.ToLowerInvariant(), languagePair.SourceCulture.Name.ToLowerInvariant()) != 0)
                {
                    continue;
                }

                if (string.CompareOrdinal(cascadeEntry.TranslationProviderLanguageDirection.TargetLanguage.Name.ToLowerInvariant(), languagePair.TargetCulture.Name.ToLowerInvariant()) != 0)
                {
                    continue;
                }

                return cascadeEntry;
            }

            return null;
        }
    }
}
