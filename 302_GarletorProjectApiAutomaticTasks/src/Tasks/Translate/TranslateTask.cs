/*
 * Runs translation as an automatic task that reports it may use multiple threads. For each file,
 * ConfigureConverter tunes the converter's translation memory lookup processor from the file's
 * translate settings. It then attaches a TranslateContentProcessor and confirmation-level
 * statistics to the converter, and records the file's language direction. FileComplete only
 * forwards to the statistics helper. At TaskComplete one report is built per recorded direction,
 * summing counts from the translate processors of the matching files. The processor list, the
 * direction list and the lookup dictionary are shared and are filled under
 * _translateProcessorCacheLock; Cancel walks the same list to stop each processor.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.Services;
using Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis;
using Garletor.ProjectApi.AutomaticTasks.Translate;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Translate
{
    public class TranslateTask : AbstractTmContentProcessorTaskImplementation
    {
        private readonly ConfirmationLevelStatisticsContentProcessorHelper _confirmationLevelStatistics;
        /// <summary>
        /// Holds each translate processor created, one per configured file; Cancel uses it, and
        /// report building searches it by file Guid.
        /// </summary>
        private readonly List<TranslateContentProcessor> _translateContentProcessors = new List<TranslateContentProcessor>();
        /// <summary>
        /// Distinct language directions in first-seen order, which is also the order in which
        /// reports are created.
        /// </summary>
        private readonly List<ILanguageDirection> _targetLanguages = new List<ILanguageDirection>();
        /// <summary>
        /// Keyed by target language ISO abbreviation, holding the lookup processor stored when a
        /// new direction was first seen; its Cascade feeds the report preamble.
        /// </summary>
        private readonly Dictionary<string, TranslationMemoryLookupContentProcessor> _tmLookupContentProcessors = new Dictionary<string, TranslationMemoryLookupContentProcessor>();
        private readonly object _translateProcessorCacheLock = new object();
        /// <summary>
        /// Serializes the set, call and clear sequence on CascadeSort, so one thread cannot replace
        /// or clear the comparer during another thread's base call.
        /// </summary>
        private readonly object _cascadeSortLock = new object();

        public TranslateTask(IMetadataRepository metadataRepository, ILoggerFactory loggerFactory) : base(metadataRepository, loggerFactory)
        {
            _confirmationLevelStatistics = new ConfirmationLevelStatisticsContentProcessorHelper();
        }

        public override bool ShouldRunOnMultipleThreads => true;

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            // The comparer is present only for the duration of the base configuration and is
            // cleared right afterwards.
            lock (_cascadeSortLock)
            {
                CascadeSort = new ProjectCascadeEntryDataComparer();
                base.ConfigureConverter(executingTaskFile, multiFileConverter);
                CascadeSort = null;
            }

            TranslateTaskSettings taskSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<TranslateTaskSettings>();
            TranslationMemoryLookupContentProcessor tmLookupProcessor = GetTmLookupContentProcessor(multiFileConverter);
            // This can only lower the threshold. With the processor at 70 and a setting of 60 it
            // becomes 60, but a setting of 80 leaves it at 70.
            if (tmLookupProcessor.MinimumMatchValue > (int)taskSettings.MinimumMatchScore)
            {
                tmLookupProcessor.MinimumMatchValue = (int)taskSettings.MinimumMatchScore;
            }

            // Machine translation is switched on, and set to always, only for the
            // perform-machine-translation action; other actions leave the processor as it was.
            if (taskSettings.NoTranslationMemoryMatchFoundAction == NoTranslationMemoryMatchFoundAction.PerformMachineTranslation)
            {
                tmLookupProcessor.UseMachineTranslation = true;
                tmLookupProcessor.MachineTranslationLookup = MachineTranslationLookupMode.Always;
            }

            // Searching segments that already have document matches is enabled only when
            // overwrite-all and overwrite-perfect-match are both set.
            if (taskSettings.TranslationOverwriteMode == TranslationUpdateMode.OverwriteAll && taskSettings.OverwritePerfectMatch)
            {
                tmLookupProcessor.PerformSearchOnDocumentMatchSegments = true;
            }

            // Checks for cancellation before the translate processor is created and registered in
            // the shared lists.
            CheckCancel();

            ConfigureTranslateContentProcessor(executingTaskFile, multiFileConverter);

            // Statistics are configured last, using this file's tokenizer.
            _confirmationLevelStatistics.ConfigureConverter(executingTaskFile, multiFileConverter, GetTokenizer(executingTaskFile));
        }

        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            CheckCancel();

            // Every file reports success; translation counts are read later from the processors,
            // not here.
            _confirmationLevelStatistics.FileComplete(executingTaskFile, multiFileConverter);

            return new FileContentProcessingResult(true);
        }

        public override void TaskComplete()
        {
            // The base completion runs before any report is created.
            base.TaskComplete();
            CreateReports();
        }

        public override void Cancel(bool doRollback)
        {
            // The list is walked under the cache lock, which is the same lock
            // CreateTranslateContentProcessor holds while adding to it.
            base.Cancel(doRollback);
            lock (_translateProcessorCacheLock)
            {
                foreach (var translateProcessor in _translateContentProcessors)
                {
                    translateProcessor.Cancel();
                }
            }
        }

        private void ConfigureTranslateContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            TranslateContentProcessor translateProcessor = CreateTranslateContentProcessor(executingTaskFile, multiFileConverter);
            ConfigureItdFileType(executingTaskFile, translateProcessor);
            multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(translateProcessor));
        }

        private void ConfigureItdFileType(IExecutingTaskFile executingTaskFile, TranslateContentProcessor translateProcessor)
        {
            var fileTypeDefinitionId = executingTaskFile.ProjectFile.FileTypeDefinitionId;
            // Only a definition id equal to that string, ignoring case, sets the flag; a null or
            // empty id gives false.
            translateProcessor.IsItdFile = !string.IsNullOrEmpty(fileTypeDefinitionId) && fileTypeDefinitionId.Equals("ITD v 1.0.0.0", System.StringComparison.InvariantCultureIgnoreCase);
        }

        private TranslateContentProcessor CreateTranslateContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            CheckCancel();
            ILanguageDirection languageDirection = executingTaskFile.TranslatableFile.LanguageDirection;

            var tmLookupProcessor = GetTmLookupContentProcessor(multiFileConverter);
            // Set on the lookup processor fetched from this converter before that processor is
            // passed to the translate processor.
            tmLookupProcessor.UseExactMatchFromTrackChangeRejected = true;

            var translateProcessor = new TranslateContentProcessor(executingTaskFile, tmLookupProcessor)
            {
                ItemFactory = multiFileConverter.ItemFactory,
                FilterManager = FilterManager,
                TranslationMemoryLookup = tmLookupProcessor.TranslationMemoryLookup
            };

            var newLanguageDirection = false;
            lock (_translateProcessorCacheLock)
            {
                // A direction seen for the first time records this file's lookup processor. Later
                // files of the same direction do not replace the dictionary entry.
                if (!_targetLanguages.Contains(executingTaskFile.TranslatableFile.LanguageDirection))
                {
                    newLanguageDirection = true;
                    _targetLanguages.Add(executingTaskFile.TranslatableFile.LanguageDirection);
                    _tmLookupContentProcessors[languageDirection.TargetLanguage.IsoAbbreviation] = tmLookupProcessor;
                }

                _translateContentProcessors.Add(translateProcessor);
            }

            // The no-providers warning is raised at most once per language direction, after the
            // lock is released.
            if (newLanguageDirection && !HasLookupTranslationProviders(languageDirection))
            {
                Task.ReportMessage(TaskTemplate.Name, string.Format(StringResources.NoTMsToLookupForLanguage, languageDirection.SourceLanguage.DisplayName, languageDirection.TargetLanguage.DisplayName), MessageLevel.Warning);
            }

            return translateProcessor;
        }

        private static bool HasLookupTranslationProviders(ILanguageDirection languageDirection)
        {
            // Uses the direction's own cascade when it overrides its parent; otherwise uses the
            // configuration's cascade.
            ProjectCascadeItem projectCascadeItem = languageDirection.CascadeItem.OverrideParent ? languageDirection.CascadeItem : languageDirection.Configuration.CascadeItem;

            foreach (ProjectCascadeEntryItem projectCascadeEntryItem in projectCascadeItem.CascadeEntryItems)
            {
                // Returns true at the first entry whose main provider is enabled and that performs
                // normal search; an empty cascade gives false.
                if (projectCascadeEntryItem.MainTranslationProviderItem.Enabled && projectCascadeEntryItem.PerformNormalSearch)
                {
                    return true;
                }
            }
            return false;
        }

        private void CreateReports()
        {
            foreach (ILanguageDirection languageDirection in _targetLanguages)
            {
                // Cancellation is checked before each report, so a cancel takes effect before the
                // next report starts.
                CheckCancel();
                CreateTaskReport(languageDirection);
            }
        }

        private void CreateTaskReport(ILanguageDirection languageDirection)
        {
            var translateTaskReport = new TranslateTaskReport(languageDirection);

            TranslateTaskSettings translateTaskSettings = languageDirection.Settings.GetSettingsGroup<TranslateTaskSettings>();
            translateTaskReport.ApplyMachineTranslation = translateTaskSettings.NoTranslationMemoryMatchFoundAction == NoTranslationMemoryMatchFoundAction.PerformMachineTranslation;
            // Every direction in _targetLanguages has a dictionary entry, because
            // CreateTranslateContentProcessor adds both together.
            translateTaskReport.AddReportPreamble(Task.Id, CurrentProject, _tmLookupContentProcessors[languageDirection.TargetLanguage.IsoAbbreviation].Cascade);

            TranslationMemorySettings translationMemorySettings = languageDirection.Settings.GetSettingsGroup<TranslationMemorySettings>();
            FuzzyMatchRepairSettings fuzzyMatchRepairSettings = languageDirection.Settings.GetSettingsGroup<FuzzyMatchRepairSettings>();
            SourceContentSettings sourceContentSettings = languageDirection.Settings.GetSettingsGroup<SourceContentSettings>();
            BatchProcessingGeneralSettings batchProcessingGeneralSettings = languageDirection.Settings.GetSettingsGroup<BatchProcessingGeneralSettings>();

            translateTaskReport.AddSettings(translationMemorySettings, translateTaskSettings, fuzzyMatchRepairSettings, sourceContentSettings, batchProcessingGeneralSettings);

            var translateCountsBatch = new TranslateCounts();
            // Only files that have a translatable file whose language equals this direction's
            // target language are counted.
            foreach (IExecutingTaskFile executingTaskFile in Task.Files.Where(f => f.TranslatableFile != null && f.TranslatableFile.Language.Equals(languageDirection.TargetLanguage)))
            {
                ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
                // Matches processors to files by Guid; a file with no matching processor adds
                // nothing to the report.
                TranslateContentProcessor translateProcessor = _translateContentProcessors.FirstOrDefault(p => p.TranslatableFile.Guid == translatableFile.Guid);
                if (null != translateProcessor)
                {
                    var translateCountsDocument = new TranslateCounts();
                    foreach (FileTranslateCounts fileCount in translateProcessor.FileCounts)
                    {
                        translateCountsDocument.Increment(fileCount);
                    }

                    // A single FileCounts entry is reported as one file. Several entries are
                    // reported as a merged result, together with each entry's counts.
                    if (translateProcessor.FileCounts.Count == 1)
                    {
                        translateTaskReport.AddFileResult(AutomaticTaskHelper.GetTranslatableFileInProjectPath(translatableFile), translatableFile.Guid, translateCountsDocument);
                    }
                    else
                    {
                        //We have an ITS containing subs
                        translateTaskReport.AddMergedFileResults(AutomaticTaskHelper.GetTranslatableFileInProjectPath(translatableFile), translatableFile.Guid, translateCountsDocument, translateProcessor.FileCounts);
                    }

                    // Each document's totals feed the batch total, which is added to the report
                    // after the loop.
                    translateCountsBatch.Increment(translateCountsDocument);
                }
            }

            translateTaskReport.AddBatchResult(translateCountsBatch);
            // Run time is added after the batch result, just before the report is created.
            translateTaskReport.AddTaskRunTime(TaskRunTime);
            // Creates one report per language direction, taking its data and direction from the
            // report object.
            Task.CreateReport(TaskTemplate, StringResources.TranslateReport_Title, StringResources.TranslateReport_Description, translateTaskReport.Data, translateTaskReport.LanguageDirection);
        }
    }
}
