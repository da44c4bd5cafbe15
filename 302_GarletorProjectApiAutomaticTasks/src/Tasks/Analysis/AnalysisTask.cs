/*
 * Runs the analysis step for the target-language files of a task. InitializeTask groups the task's
 * non-source files by target language into collectors, each holding content processors that are
 * looked up by file index. For each file, ConfigureConverter adjusts the TM lookup processor and
 * attaches that file's analysis processor to the converter. TaskComplete then copies each
 * processor's word counts into the file statistics and, for merged files, into each child file's
 * statistics; it also builds one report per language and exports frequent and unknown segments
 * before disposing the collector. Cancel flags every processor as cancelled and drops the
 * collectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.AutomaticTasks.Analysis.Exports;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;
using Garletor.Platform.Interfaces.Services;
using Garletor.ProjectApi.Translation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// Heavy type of run time implementation for the Analysis automatic task. This implementation processes 
    /// segments on multiple threads for speed.
    /// </summary>
    class AnalysisTask : AbstractTmContentProcessorTaskImplementation
    {
        /// <summary>
        /// Keyed by the string from GetTaskFileLanguageIsoAbbreviation. It is filled by
        /// InitializeTask and emptied by TaskComplete or Cancel, so GetAnalysisContentProcessor can
        /// only find a collector after InitializeTask has run.
        /// </summary>
        internal Dictionary<string, AnalysisDataCollectorX> AnalysisDataCollectors { get; } = new Dictionary<string, AnalysisDataCollectorX>();

        public AnalysisTask(IMetadataRepository metadataRepository, ILoggerFactory loggerFactory)
            : base(metadataRepository, loggerFactory)
        {}

        /// <summary>
        /// Source files are rejected here because GetFilesGroupByLanguage leaves them out of every
        /// collector, so no analysis processor would exist for them.
        /// </summary>
        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            if (executingTaskFile.TranslatableFile != null && executingTaskFile.TranslatableFile.IsSource)
            {
                throw new ArgumentException(StringResources.InputFiles_FileCannotBeSourceFile);
            }

            base.ConfigureConverter(executingTaskFile, multiFileConverter);
            ConfigureAnalysisContentProcessor(executingTaskFile, multiFileConverter);
        }

        /// <summary>
        /// Every file returns a result built with false; the counts gathered during parsing are
        /// read later, in TaskComplete, rather than here.
        /// </summary>
        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            return new FileContentProcessingResult(false);
        }

        /// <summary>
        /// The answer comes from the processors' settings, so it means something only after
        /// InitializeTask has created the collectors.
        /// </summary>
        public override bool ShouldRunOnMultipleThreads => AnalysisDataCollectors != null && DetermineIfShouldRunOnMultipleThreads();

        public override void TaskComplete()
        {
            base.TaskComplete();

            foreach(var dataCollector in AnalysisDataCollectors.Values)
            {
                // Each collector gets its own report and batch total, both sized to the project's
                // analysis bands. The report is taken from the first processor whose settings ask
                // for one, and every processor with CreateReport adds its file results to that
                // same report. Example: with three files where only the second and third request a
                // report, the second file's report is used, both files add results, and the batch
                // total is the sum of those two files.
                AnalysisTaskReport report = null;
                var batchTotalWordCounts = new WordCounts(CurrentProject.AnalysisBands);
                foreach(var contentProcessor in dataCollector.ContentProcessors.Values)
                {
                    // Statistics are written for every processor, whether or not it contributes to
                    // the report.
                    UpdateFileAnalysisStatistics(contentProcessor);
                    if(contentProcessor.AnalysisSettings.CreateReport == true && report == null)
                    {
                        report = contentProcessor.Report;
                    }
                    if(contentProcessor.AnalysisSettings.CreateReport == true) AddFileResultsToReport(report, contentProcessor, batchTotalWordCounts);
                }

                // The export settings are read only from the first processor, so they are treated
                // as shared by every file of this language.
                var firstContentProcessor = dataCollector.ContentProcessors.Values.FirstOrDefault();
                if (firstContentProcessor != null && firstContentProcessor.AnalysisSettings.ExportFrequentSegments == true)
                {
                    ExportFrequentSegments(dataCollector);
                }

                if (firstContentProcessor != null && firstContentProcessor.AnalysisSettings.ExportUnknownSegments == true)
                {
                    ExportUnknownSegments(dataCollector);
                }

                // CreateTaskReport dereferences the report, so it is called only when a processor
                // with CreateReport set supplied one.
                if (report != null)
                {
                    CreateTaskReport(report, batchTotalWordCounts);
                }
                // The collector is disposed only after the report and the exports, because both
                // read data held by its processors.
                dataCollector.Dispose();
            }

            // The dictionary is emptied so that a later InitializeTask can add the same language
            // keys again; Dictionary.Add throws on a duplicate key.
            AnalysisDataCollectors.Clear();

			if (CurrentProject.IsPublished)
			{
				CurrentProject.ExecuteOperation("UpdateServerProjectSettingsOperation", false);
			}
        }

        /// <summary>
        /// The collectors are built after base initialization because GetFilesGroupByLanguage reads
        /// Task.Files.
        /// </summary>
        public override void InitializeTask(IExecutingAutomaticTask task)
        {
            base.InitializeTask(task);
            CreateAnalysisDataCollectors();
        }


        private void ConfigureAnalysisContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            UpdateTranslationMemoryLookupContentProcessor(executingTaskFile, multiFileConverter);

            // The index is read from the converter's shared objects under "FileIndexId". It
            // selects this file's processor in the collector's ContentProcessors.
            var fileIndex = GetFileIndex(multiFileConverter);

            var aContentProcessor = GetAnalysisContentProcessor(executingTaskFile, multiFileConverter, fileIndex);

            multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(aContentProcessor));
        }

        private void UpdateTranslationMemoryLookupContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            var tmContentProcessor = GetTmLookupContentProcessor(multiFileConverter);
            tmContentProcessor.MachineTranslationLookup = MachineTranslationLookupMode.Off;
            tmContentProcessor.UseExactMatchFromTrackChangeRejected = true;

            // Update TM Content Processor for segment ordering and minimum match value
            var tmSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<TranslationMemorySettings>();
            // The value is only ever lowered, never raised. Example: a processor at 75 with a
            // setting of 70 becomes 70, while a processor at 60 with a setting of 70 stays at 60.
            // The cast drops any fractional part of the setting.
            if (tmContentProcessor.MinimumMatchValue > tmSettings.TranslationMinimumMatchValue)
            {
                // Minimum match value must be at least the minimum TM lookup match value.
                // Otherwise the segment ordering will be wrong.
                tmContentProcessor.MinimumMatchValue = (int)tmSettings.TranslationMinimumMatchValue;
            }
        }

        public override void Cancel(bool doRollback)
        {
            base.Cancel(doRollback);
            // Each processor is flagged as cancelled before the collectors are removed from the
            // dictionary.
            foreach (var dataCollector in AnalysisDataCollectors.Values)
            {
                foreach (var contentProcessor in dataCollector.ContentProcessors.Values)
                {
                    contentProcessor.Cancelled = true;
                }
            }
            AnalysisDataCollectors.Clear();
        }

        private AnalysisContentProcessorX GetAnalysisContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter, int fileIndex)
        {
            var languageIsoAbbreviation = GetTaskFileLanguageIsoAbbreviation(executingTaskFile);
            // The indexer throws KeyNotFoundException if no collector exists for this language,
            // for example when InitializeTask has not run.
            var dataCollector = AnalysisDataCollectors[languageIsoAbbreviation];

            var contentProcessor = dataCollector.ContentProcessors[fileIndex];
            // Each call re-initializes the processor with the current project, this converter's TM
            // lookup processor and the file. It also replaces the processor's report, which is
            // null when the file's settings do not request one.
            contentProcessor.InitializeProcessor(CurrentProject, GetTmLookupContentProcessor(multiFileConverter), executingTaskFile);
            contentProcessor.Report = GetAnalysisReport(executingTaskFile, multiFileConverter);

            return contentProcessor;
        }

        private AnalysisTaskReport GetAnalysisReport(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            AnalysisTaskReport report = null;
            var analysisSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<AnalysisTaskSettings>();
            var tmSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<TranslationMemorySettings>();
            var fuzzyMatchSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<FuzzyMatchRepairSettings>();
            var sourceSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<SourceContentSettings>();
            var batchSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<BatchProcessingGeneralSettings>();

            // A report is built only when CreateReport equals true; otherwise null is returned,
            // and TaskComplete will not pick a report from this processor.
            if (analysisSettings.CreateReport == true)
            {
                report = new AnalysisTaskReport(executingTaskFile.TranslatableFile.LanguageDirection);
                report.AddReportPreamble(Task.Id, CurrentProject, GetTmLookupContentProcessor(multiFileConverter).Cascade);
                report.AddSettings(analysisSettings, tmSettings, fuzzyMatchSettings, sourceSettings, batchSettings);
            }
            return report;
        }

        private static void AddFileResultsToReport(AnalysisTaskReport report, AnalysisContentProcessorX processor, WordCounts batchTotalWordCounts)
        {
            var file = processor.ExecutingTaskFile.TranslatableFile;
            // A single child count is reported as a plain file result. Any other count is reported
            // as a merged result that lists the counts of each child file.
            if (processor.ChildFilesWordCounts.Count == 1)
            {
                report.AddFileResult(AutomaticTaskHelper.GetTranslatableFileInProjectPath(file), file.Guid, processor.TaskFileWordCounts);
            }
            else
            {
                report.AddMergedFileResults(AutomaticTaskHelper.GetTranslatableFileInProjectPath(file), file.Guid, processor.TaskFileWordCounts, processor.ChildFilesWordCounts);
            }
            // The batch total grows by each reported file's counts, and CreateTaskReport adds it
            // to the report as the batch result.
            batchTotalWordCounts.Increment(processor.TaskFileWordCounts);
        }

        private void CreateTaskReport(AnalysisTaskReport report, WordCounts batchTotalWordCounts)
        {
            report.AddBatchResult(batchTotalWordCounts);
            report.AddTaskRunTime(TaskRunTime);

            Task.CreateReport(TaskTemplate, StringResources.AnalysisReport_Title, StringResources.AnalysisReport_Description, report.Data, report.LanguageDirection);
        }

        private void ExportFrequentSegments(AnalysisDataCollectorX dataCollector)
        {
            // The first processor that has a translatable file supplies both the segment list and
            // the language direction for the whole collector.
            var processor = dataCollector.ContentProcessors.Values.FirstOrDefault(x => x?.ExecutingTaskFile?.TranslatableFile != null);
            var segmentsToExport = processor?.FrequentSegments;
            if (processor != null && segmentsToExport.Any())
            {
                string exportFilename = this.GetNextExportFilePath("FrequentSegments", processor.ExecutingTaskFile.TranslatableFile.LanguageDirection);

                ExportSegments(segmentsToExport, exportFilename, this.FilterManager,
                               processor.ExecutingTaskFile.TranslatableFile.LanguageDirection
                              );
            }
        }

        private void ExportUnknownSegments(AnalysisDataCollectorX dataCollector)
        {
            var processor = dataCollector.ContentProcessors.Values.FirstOrDefault(x => x?.ExecutingTaskFile?.TranslatableFile != null);
            var segmentsToExport = processor?.UnknownSegments;
            if (processor != null && segmentsToExport.Any())
            {
                string exportFilename = this.GetNextExportFilePath("UnknownSegments", processor.ExecutingTaskFile.TranslatableFile.LanguageDirection);

                ExportSegments(segmentsToExport, exportFilename, FilterManager, processor.ExecutingTaskFile.TranslatableFile.LanguageDirection);
            }
        }

        /// <summary>
        /// A null or empty list returns before any argument check, so it never throws, even when
        /// the file name is null. Otherwise a SegmentExportParser acts as the source for a
        /// converter to the default bilingual format at exportFilename. An optional extra processor
        /// is attached before Parse, and the using block disposes the parser after parsing.
        /// </summary>
        public static void ExportSegments(List<ISegment> segmentsToExport, string exportFilename, IFileTypeManager filterManager, ILanguageDirection languageDirection, IBilingualContentProcessor customProcessor = null)
        {
            if (segmentsToExport == null || segmentsToExport.Count == 0)
            {
                // Don't create empty unknown/frequent segments file if there are no segments.
                return;
            }
            if (string.IsNullOrEmpty(exportFilename))
            {
                throw new ProjectApiException(StringResources.Export_InvalidFrequentSegmentExportFilename);
            }
            if (filterManager == null)
            {
                throw new ArgumentNullException(nameof(filterManager));
            }

			using (var exporter = new SegmentExportParser(segmentsToExport, languageDirection, exportFilename))
            {
                var fileConverter = filterManager.GetConverterToDefaultBilingual(exporter, exportFilename);
                if (fileConverter == null)
                {
                    throw new ArgumentNullException(nameof(fileConverter));
                }
                if (customProcessor != null)
                {
                    fileConverter.AddBilingualProcessor(customProcessor);
                }
                fileConverter.Parse();
            }
        }

        private string GetExportDirectory()
        {
            return System.IO.Path.Combine(LocalDataFolder, "Exports");
        }

        /// <summary>
        /// A failure to create the folder is rethrown as a ProjectApiException that carries the
        /// original exception.
        /// </summary>
        private void CheckExportFolder()
        {
            if (!System.IO.Directory.Exists(GetExportDirectory()))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(GetExportDirectory());
                }
                catch (Exception ex)
                {
                    throw new ProjectApiException(StringResources.Export_ErrorCreatingExportFolder, ex);
                }
            }
        }

        internal string GetNextExportFilePath(string exportName, ILanguageDirection languageDirection)
        {
            var fileIndex = 0;

            var exportPath = GetExportDirectory();
            CheckExportFolder();

            string fileName;
            // The index starts at 0, so the first candidate has no suffix; the loop keeps trying
            // until the path does not exist. Example: if "FrequentSegments en-US_de-DE" with the
            // extension already exists, the next name tried adds "(1)" directly after "de-DE".
            // With no language direction the names are "FrequentSegments " then "FrequentSegments
            // (1)", each followed by the extension.
            do
            {
                if (languageDirection != null)
                {
                    fileName = exportName + " "
                        + languageDirection.SourceLanguage.IsoAbbreviation
                        + "_"
                        + languageDirection.TargetLanguage.IsoAbbreviation
                        + (fileIndex > 0 ? "(" + fileIndex + ")" : "")
                        + ".sdlxliff";
                }
                else
                {
                    fileName = exportName + " "
                        + (fileIndex > 0 ? "(" + fileIndex + ")" : "")
                        + ".sdlxliff";
                }

                fileName = System.IO.Path.Combine(exportPath, fileName);
                fileIndex++;
            } while (System.IO.File.Exists(fileName));

            return fileName;
        }

        private void UpdateFileAnalysisStatistics(AnalysisContentProcessorX processor)
        {
            SetAnalysisWordCounts(processor, processor.ExecutingTaskFile.TranslatableFile, processor.TaskFileWordCounts);

            // A merged file also has the statistics of each of its child files updated from the
            // per-child counts.
            if (processor.ExecutingTaskFile.TranslatableFile is IMergedTranslatableFile mergedTranslatableFile)
            {
                UpdateChildFileStatistics(processor, mergedTranslatableFile);
            }
        }

        private static void UpdateChildFileStatistics(AnalysisContentProcessorX processor, IMergedTranslatableFile mergedTranslatableFile)
        {
            // The child count is read from the file on disk and must equal the number of per-child
            // counts, because the loop below pairs child files and counts by position.
            var childFileCount = XliffUtil.GetFileCount(mergedTranslatableFile.LocalFilePath);
            if (childFileCount != processor.ChildFilesWordCounts.Count)
            {
                throw new AutomaticTaskException("Number of child files in task file does not equal the child file count from the Analysis task.");
            }

            // Update child files' analysis statistics
            for (var i = 0; i < mergedTranslatableFile.ChildFiles.Length; i++)
            {
                // The statistics of child i come from ChildFilesWordCounts[i], so both lists must
                // be in the same order.
                SetAnalysisWordCounts(processor, mergedTranslatableFile.ChildFiles[i], processor.ChildFilesWordCounts[i]);
            }
        }

        private static void SetAnalysisWordCounts(AnalysisContentProcessorX processor, ITranslatableFile translatableFile, WordCounts newWordCounts)
        {
            // The statistics are reset and then incremented, so the new counts replace earlier
            // figures instead of adding to them.
            var tgtAnalysis = translatableFile.AnalysisStatistics;

            // Make sure we clear any statistics that might exist
            tgtAnalysis.Reset();

            // Both the TM fuzzy counts and the internal fuzzy counts must have as many bands as
            // the target's Fuzzy array; otherwise an ArgumentException is thrown. The target has
            // already been reset by then.
            if (newWordCounts == null || newWordCounts.Fuzzy == null || newWordCounts.Fuzzy.Length != tgtAnalysis.Fuzzy.Length || newWordCounts.InternalFuzzy.Length != tgtAnalysis.Fuzzy.Length)
            {
                throw new ArgumentException("Invalid number of analysis bands");
            }

            // do the analysis transfer here.  IC exact match, source, 
            tgtAnalysis.Exact.Increment(newWordCounts.Exact);
            tgtAnalysis.InContextExact.Increment(newWordCounts.InContextExact);
            tgtAnalysis.New.Increment(newWordCounts.New);
            tgtAnalysis.Perfect.Increment(newWordCounts.Perfect);

            // Locked words are copied only when both sides have a Locked entry and the setting is
            // true; otherwise they are left out of the target.
            if (newWordCounts.Locked != null && tgtAnalysis.Locked != null && processor.AnalysisSettings.ReportLockedSegmentsSeparately == true)
            {
                tgtAnalysis.Locked.Increment(newWordCounts.Locked);
            }

            // Internal and cross-file repetitions are merged into one Repetitions figure; for
            // example, 10 internal and 4 cross-file words give 14.
            tgtAnalysis.Repetitions.Increment(newWordCounts.InternalRepetitions);
            tgtAnalysis.Repetitions.Increment(newWordCounts.CrossFileRepetitions);
            tgtAnalysis.Total.Increment(newWordCounts.Total);

            for (var i = 0; i < tgtAnalysis.Fuzzy.Length; i++)
            {
                tgtAnalysis.Fuzzy[i].Increment(newWordCounts.Fuzzy[i]);
            }

            // When the setting is on, internal fuzzy counts are added into the same bands as the
            // TM fuzzy counts. For example, a band with 20 TM words and 5 internal words shows 25.
            if (processor.AnalysisSettings.ReportInternalFuzzyMatchLeverage == true)
            {
                for (var i = 0; i < tgtAnalysis.Fuzzy.Length; i++)
                {
                    tgtAnalysis.Fuzzy[i].Increment(newWordCounts.InternalFuzzy[i]);
                }
            }

            // Execute this last!
            tgtAnalysis.UpdateAll();
        }

        private void CreateAnalysisDataCollectors()
        {
            foreach(var dataCollectorFiles in GetFilesGroupByLanguage())
            {
                // Each language key comes from a dictionary, so Add never meets a duplicate within
                // one call.
                AnalysisDataCollectors.Add(dataCollectorFiles.Key, new AnalysisDataCollectorX(dataCollectorFiles.Value));
            }
        }

        private Dictionary<string, List<Pair<int, IExecutingTaskFile>>> GetFilesGroupByLanguage()
        {
            var executingTaskFilesByLanguage = new Dictionary<string, List<Pair<int, IExecutingTaskFile>>>();
            // The file index is the position in Task.Files, counting skipped source files and
            // files with no translatable file, so the indices in a collector can have gaps.
            // Example: files [source, de, fr, de] give de the indices 1 and 3, and fr the index 2.
            for (var fileIndex = 0; fileIndex < Task.Files.Count(); fileIndex++)
            {
                var executingTaskFile = Task.Files[fileIndex];
                if (executingTaskFile.TranslatableFile != null && !executingTaskFile.TranslatableFile.IsSource)
                {
                    var languageIsoAbbreviation = GetTaskFileLanguageIsoAbbreviation(executingTaskFile);
                    if(!executingTaskFilesByLanguage.ContainsKey(languageIsoAbbreviation))
                    {
                        executingTaskFilesByLanguage.Add(languageIsoAbbreviation, new List<Pair<int, IExecutingTaskFile>>());
                    }
                    executingTaskFilesByLanguage[languageIsoAbbreviation].Add(new Pair<int, IExecutingTaskFile>(fileIndex, executingTaskFile));
                }
            }
            return executingTaskFilesByLanguage;
        }

        private static int GetFileIndex(IMultiFileConverter multiFileConverter)
        {
            return multiFileConverter.SharedObjects.GetSharedObject<int>("FileIndexId");
        }

        /// <summary>
        /// A single processor with ReportInternalFuzzyMatchLeverage set to true makes the whole
        /// task single-threaded. With no collectors, or only processors whose settings are null,
        /// the result is true.
        /// </summary>
        private bool DetermineIfShouldRunOnMultipleThreads()
        {
            foreach (var dataCollector in AnalysisDataCollectors.Values)
            {
                foreach (var contentProcessor in dataCollector.ContentProcessors.Values)
                {
                    // Analysis with fuzzy bands requires single threaded
                    if (contentProcessor.AnalysisSettings != null && contentProcessor.AnalysisSettings.ReportInternalFuzzyMatchLeverage == true)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
