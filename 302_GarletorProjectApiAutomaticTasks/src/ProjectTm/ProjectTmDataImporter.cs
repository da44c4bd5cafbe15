/*
 * Collects translation units and writes them in batches to one TM language direction, skipping any
 * unit whose resource id was already accepted. Batches hold 25 units for server-based TMs and 100
 * otherwise. AddTranslationUnit writes a batch once the buffer reaches that size, and the owner
 * must call Flush to write the rest. For file-based TMs, the constructor also sets the TM user
 * name from the projects provider.
 */
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks.Helpers;

namespace Garletor.ProjectApi.AutomaticTasks.ProjectTm
{
    class ProjectTmDataImporter    
    {
        private const int FileBasedBufferSize = 100;
        private readonly int _bufferSize;
        private readonly ImportSettings _importSettings;
        private readonly ITranslationMemoryLanguageDirection _translationMemory;
        /// <summary>
        /// Ids of every unit ever accepted; it is not cleared on flush, so a unit seen again later
        /// is still skipped.
        /// </summary>
        private readonly HashSet<int> _translationUnitIdCache;
        private readonly List<TranslationUnit> _translationUnitBuffer;

        public ProjectTmDataImporter(ITranslationMemoryLanguageDirection tm, IProjectsProvider projectsProvider)
        {
            _translationMemory = tm;
            _translationUnitIdCache = new HashSet<int>();
            _translationUnitBuffer = new List<TranslationUnit>();
            _importSettings = new ImportSettings();

            if (_translationMemory is ServerBasedTranslationMemoryLanguageDirection)
            {
                _bufferSize = 25;
            }
            else
            {
                _bufferSize = FileBasedBufferSize;
            }

            if (_translationMemory.TranslationProvider is FileBasedTranslationMemory)
            {
                FileBasedTranslationMemoryUtil.SetTmUserName(projectsProvider, _translationMemory.TranslationProvider);
            }
        }

        public ITranslationMemoryLanguageDirection TranslationMemoryLanguageDirection => _translationMemory;

        public void AddTranslationUnit(TranslationUnit tu)
        {
            if (_translationUnitIdCache.Contains(tu.ResourceId.Id))
            {
                return;
            }

            _translationUnitBuffer.Add(tu);
            _translationUnitIdCache.Add(tu.ResourceId.Id);

            // For example, with a server-based TM the 25th buffered unit triggers one write of all
            // 25, and the buffer starts empty again.
            if (_translationUnitBuffer.Count >= _bufferSize)
            {
                Flush();
            }
        }

        public void Flush()
        {
            if (_translationUnitBuffer.Count <= 0)
            {
                return;
            }

            // The buffer is copied to an array before it is cleared, so the write receives its own
            // array of the current batch.
            _translationMemory.AddTranslationUnitsMasked(_translationUnitBuffer.ToArray(), _importSettings, null);
            _translationUnitBuffer.Clear();
        }
    }
}
