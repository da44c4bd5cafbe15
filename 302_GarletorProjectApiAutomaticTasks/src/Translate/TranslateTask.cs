/*
 * Runs the translate task per file, possibly on several threads, with all threads sharing one task
 * instance. For each file, ConfigureConverter lets the base class set up its converter under a
 * project cascade sort, then tunes the converter's TM lookup processor from the translate
 * settings. It then adds a translate processor and the confirmation statistics handlers. Every
 * translate processor is kept in a locked shared list, and the first file of each language
 * direction also caches its lookup processor. TaskComplete then builds one report per recorded
 * direction from the counts those processors gathered, and Cancel forwards to all of them.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.Services;
using ConfirmationLevel = Garletor.Core.Globalization.ConfirmationLevel;

namespace Garletor.ProjectApi.AutomaticTasks.Translate
{
    public class TranslateTask : AbstractTmContentProcessorTaskImplementation
    {
        /// <summary>
        /// One statistics helper serves every file; it is configured and completed once per file.
        /// </summary>
        private readonly ConfirmationLevelStatisticsContentProcessorHelper _confirmationLevelStatistics;
        /// <summary>
        /// Every translate processor created, across all threads, guarded by
        /// _translateProcessorCacheLock; Cancel and the reports read it.
        /// </summary>
        private readonly List<TranslateContentProcessor> _translateContentProcessors = new List<TranslateContentProcessor>();
        /// <summary>
        /// Language directions in the order their first file was configured; each entry yields one
        /// report.
        /// </summary>
        private readonly List<ILanguageDirection> _targetLanguages = new List<ILanguageDirection>();
        /// <summary>
        /// Keyed by target language ISO abbreviation; holds the lookup processor of the first file
        /// seen for that direction, whose Cascade feeds the report preamble.
        /// </summary>
        private readonly Dictionary<string, TranslationMemoryLookupContentProcessor> _tmLookupContentProcessors = new Dictionary<string, TranslationMemoryLookupContentProcessor>();
        private readonly object _translateProcessorCacheLock = new object();
        private readonly object _cascadeSortLock = new object();

        public TranslateTask(IMetadataRepository metadataRepository) : base(metadataRepository) => _confirmationLevelStatistics = new ConfirmationLevelStatisticsContentProcessorHelper();

        public override bool ShouldRunOnMultipleThreads => true;

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            // CascadeSort is instance state read by base.ConfigureConverter, so setting, using and
            // clearing it under this lock stops another thread's file from replacing or nulling it
            // mid-configuration.
            lock (_cascadeSortLock)
            {
                CascadeSort = new ProjectCascadeEntryDataComparer();
                base.ConfigureConverter(executingTaskFile, multiFileConverter);
                CascadeSort = null;
            }

            TranslateTaskSettings translateSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<TranslateTaskSettings>();
            TranslationMemoryLookupContentProcessor tmLookupContentProcessor = GetTmLookupContentProcessor(multiFileConverter);
            // The settings can only lower the threshold: with a processor minimum of 80 and a
            // setting of 70 it becomes 70; with a setting of 90 it stays 80.
            if (tmLookupContentProcessor.MinimumMatchValue > translateSettings.MinimumMatchScore)
            {
                tmLookupContentProcessor.MinimumMatchValue = translateSettings.MinimumMatchScore;
            }
            // Machine translation is switched on, and always consulted, only when the settings ask
            // for it when no TM match is found.
            if (translateSettings.NoTranslationMemoryMatchFoundAction == NoTranslationMemoryMatchFoundAction.TranslateUsingMachineTranslation)
            {
                tmLookupContentProcessor.UseMachineTranslation = true;
                tmLookupContentProcessor.MachineTranslationLookup = MachineTranslationLookupMode.Always;
            }

            // Segments with document (perfect) matches are searched again only when existing
            // translations are overwritten and perfect matches may be overwritten too.
            if (translateSettings.TranslationOverwriteMode == TranslationUpdateMode.OverwriteExisting && translateSettings.OverwritePerfectMatch)
            {
                tmLookupContentProcessor.PerformSearchOnDocumentMatchSegments = true;
            }

            CheckCancel();
            // The translate processor is added after the base configuration, so it follows the
            // handlers the base class attached.
            ConfigureTranslateContentProcessor(executingTaskFile, multiFileConverter);
            _confirmationLevelStatistics.ConfigureConverter(executingTaskFile, multiFileConverter, GetTokenizer(executingTaskFile));
        }

        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            // Only the statistics helper needs per-file completion work; the result is always
            // created as successful.
            CheckCancel();
            _confirmationLevelStatistics.FileComplete(executingTaskFile, multiFileConverter);

            return new FileContentProcessingResult(true);
        }

        public override void TaskComplete()
        {
            base.TaskComplete();
            
            // Reports come after base completion, when every file's counts are final.
            CreateReports();
        }

        public override void Cancel(bool doRollback)
        {
            base.Cancel(doRollback);
            
            // The same lock as the list additions, so enumeration never overlaps an addition from
            // another thread.
            lock (_translateProcessorCacheLock)
            {
                foreach (TranslateContentProcessor translateContentProcessor in _translateContentProcessors)
                {
                    translateContentProcessor.Cancel();
                }
            }
        }

        private void ConfigureTranslateContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            TranslateContentProcessor translateProcessor = CreateTranslateContentProcessor(executingTaskFile, multiFileConverter);
            // The ITD flag is set before the processor is wrapped and added to the converter.
            ConfigureItdFileType(executingTaskFile, translateProcessor);
            multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(translateProcessor));
        }

        private void ConfigureItdFileType(IExecutingTaskFile executingTaskFile, TranslateContentProcessor translateProcessor)
        {
            string fileTypeDefinitionId = ((ITaskFile)executingTaskFile).ProjectFile.FileTypeDefinitionId;
            // True only when the definition id equals the literal ignoring case; a null or empty
            // id gives false.
            translateProcessor.IsItdFile = !string.IsNullOrEmpty(fileTypeDefinitionId) && fileTypeDefinitionId.Equals("ITD v 1.0.0.0", StringComparison.InvariantCultureIgnoreCase);
        }

        private TranslateContentProcessor CreateTranslateContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            CheckCancel();
            ILanguageDirection languageDirection = executingTaskFile.TranslatableFile.LanguageDirection;
            TranslationMemoryLookupContentProcessor tmLookupContentProcessor = GetTmLookupContentProcessor(multiFileConverter);
            // Lookup exact matches from fields with garletor:TrackChanges rejected
            tmLookupContentProcessor.UseExactMatchFromTrackChangeRejected = true;
            TranslateContentProcessor translateProcessor = new TranslateContentProcessor(executingTaskFile, tmLookupContentProcessor)
            {
                ItemFactory = multiFileConverter.ItemFactory,
                FilterManager = FilterManager,
                TranslationMemoryLookup = tmLookupContentProcessor.TranslationMemoryLookup
            };
            // Only the first file of a language direction records the direction and caches its
            // lookup processor; later files of that direction only add their translate processor.
            bool cacheTmLookupContentProcessor = false;
            lock (_translateProcessorCacheLock)
            {
                if (!_targetLanguages.Contains(executingTaskFile.TranslatableFile.LanguageDirection))
                {
                    cacheTmLookupContentProcessor = true;
                    _targetLanguages.Add(executingTaskFile.TranslatableFile.LanguageDirection);
                    _tmLookupContentProcessors[languageDirection.TargetLanguage.IsoAbbreviation] = tmLookupContentProcessor;
                }
                _translateContentProcessors.Add(translateProcessor);
            }
            // The warning is raised at most once per direction and outside the lock, checked only
            // for the file that first recorded it.
            if (cacheTmLookupContentProcessor && !HasLookupTranslationProviders(languageDirection))
            {
                Task.ReportMessage(TaskTemplate.Name, string.Format(StringResources.NoTMsToLookupForLanguage, languageDirection.SourceLanguage.DisplayName, languageDirection.TargetLanguage.DisplayName), MessageLevel.Warning);
            }

            return translateProcessor;
        }

        private static bool HasLookupTranslationProviders(ILanguageDirection languageDirection)
        {
            // A direction whose cascade overrides its parent uses its own entries; otherwise the
            // project configuration's cascade is used.
            ProjectCascadeItem cascadeItem = (languageDirection.CascadeItem.OverrideParent)
                ? languageDirection.CascadeItem
                : languageDirection.Configuration.CascadeItem;

            // Returns true at the first entry whose main provider is enabled and performs normal
            // search; an empty cascade gives false.
            foreach (ProjectCascadeEntryItem entryItem in cascadeItem.CascadeEntryItems)
            {
                if (entryItem.MainTranslationProviderItem.Enabled && entryItem.PerformNormalSearch)
                {
                    return true;
                }
            }

            return false;
        }

        private void CreateReports()
        {
            // Reports follow the order in which directions were first configured.
            foreach (ILanguageDirection languageDirection in _targetLanguages)
            {
                CheckCancel();
                CreateTaskReport(languageDirection);
            }
        }

        private void CreateTaskReport(ILanguageDirection languageDirection)
        {
            TranslateTaskReport report = new TranslateTaskReport(languageDirection);
            TranslateTaskSettings translateSettings = languageDirection.Settings.GetSettingsGroup<TranslateTaskSettings>();
            report.ApplyMachineTranslation = translateSettings.NoTranslationMemoryMatchFoundAction == NoTranslationMemoryMatchFoundAction.TranslateUsingMachineTranslation;
            // The dictionary lookup relies on CreateTranslateContentProcessor having cached a
            // processor for this target language.
            report.AddReportPreamble(Task.Id, CurrentProject, _tmLookupContentProcessors[languageDirection.TargetLanguage.IsoAbbreviation].Cascade);
            TranslationMemorySettings translationMemorySettings = languageDirection.Settings.GetSettingsGroup<TranslationMemorySettings>();
            FuzzyMatchRepairSettings fuzzyMatchRepairSettings = languageDirection.Settings.GetSettingsGroup<FuzzyMatchRepairSettings>();
            SourceContentSettings sourceSettings = languageDirection.Settings.GetSettingsGroup<SourceContentSettings>();
            BatchProcessingGeneralSettings batchSettings = languageDirection.Settings.GetSettingsGroup<BatchProcessingGeneralSettings>();
            report.AddSettings(translationMemorySettings, translateSettings, fuzzyMatchRepairSettings, sourceSettings, batchSettings);

            TranslateCounts batchCounts = new TranslateCounts();
            // Files are selected by target language only; files without a translatable file are
            // skipped.
            foreach (IExecutingTaskFile executingTaskFile in Task.Files.Where(f => f.TranslatableFile != null && f.TranslatableFile.Language.Equals(languageDirection.TargetLanguage)))
            {
                ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
                // Processors are matched by file GUID; a file that never got a processor
                // contributes nothing.
                TranslateContentProcessor translateContentProcessor = _translateContentProcessors.FirstOrDefault(p => p.TranslatableFile.Guid == translatableFile.Guid);
                if (translateContentProcessor == null)
                {
                    continue;
                }
                TranslateCounts fileCounts = new TranslateCounts();
                // A file's total is the sum of all its count entries.
                foreach (FileTranslateCounts counts in translateContentProcessor.FileCounts)
                {
                    fileCounts.Increment(counts);
                }

                // One entry gives a plain file result; several entries give a merged result that
                // also receives the per-entry list.
                if (translateContentProcessor.FileCounts.Count == 1)
                {
                    report.AddFileResult(AutomaticTaskHelper.GetTranslatableFileInProjectPath(translatableFile), translatableFile.Guid, fileCounts);
                }
                else
                {
                    report.AddMergedFileResults(AutomaticTaskHelper.GetTranslatableFileInProjectPath(translatableFile), translatableFile.Guid, fileCounts, translateContentProcessor.FileCounts);
                }

                // Batch totals add each file's total, so a report with three files of 10, 5 and 0
                // segments shows 15.
                batchCounts.Increment(fileCounts);
            }
            report.AddBatchResult(batchCounts);
            report.AddTaskRunTime(TaskRunTime);
            Task.CreateReport(TaskTemplate, StringResources.TranslateReport_Title, StringResources.TranslateReport_Description, report.Data, report.LanguageDirection);
        }
    }
}
