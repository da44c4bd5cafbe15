/*
 * Runs perfect match on each translatable file that has a bilingual reference file and records
 * per-file counts for a report. ConfigureConverter uses PerfectMatchHelper to add the perfect
 * match processor to each file's converter and sets up confirmation level statistics. FileComplete
 * reads the processor's total and transferred segment counts into the shared PerfectMatchReport.
 * Files may run on several threads, so that update happens under a lock. TaskComplete builds the
 * report and disposes the paragraph unit processor. The report is created once, in InitializeTask.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Processing.Processors.PerfectMatch;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.PerfectMatch
{
    public class PerfectMatchTask : AbstractContentProcessorTaskImplementation
    {
        private PerfectMatchReport _perfectMatchReport;
        /// <summary>
        /// Holds the processor returned by the latest ConfigureConverter call; TaskComplete
        /// disposes it.
        /// </summary>
        private ParagraphUnitProcessor _paragraphUnitProcessor;
        private readonly ConfirmationLevelStatisticsContentProcessorHelper _confirmationLevelStatistics;
        private readonly IStudioLicense _studioLicense;
        /// <summary>
        /// ShouldRunOnMultipleThreads returns true, so every write to the shared report goes
        /// through this lock.
        /// </summary>
        private readonly object _perfectMatchReportLock = new object();

        public PerfectMatchTask(IStudioLicense studioLicense)
        {
            _confirmationLevelStatistics = new ConfirmationLevelStatisticsContentProcessorHelper();
            _studioLicense = studioLicense;
        }

        public override void InitializeTask(IExecutingAutomaticTask task)
        {
            base.InitializeTask(task);

            // A report that already exists is kept, so results gathered so far are not lost if
            // InitializeTask runs again.
            if (_perfectMatchReport == null)
            {
                _perfectMatchReport = new PerfectMatchReport(task);
            }
        }

        public override bool ShouldRunOnMultipleThreads
        {
            get { return true; }
        }

        public override bool ShouldProcessFile(IExecutingTaskFile executingTaskFile)
        {
            Garletor.ProjectApi.ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;

            // Files without a bilingual reference are skipped; the report also relies on this,
            // because it reads the reference file name for every file.
            if (translatableFile == null || translatableFile.BilingualReferenceFile == null)
            {
                return false;
            }

            return true;
        }

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);

            ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
            // Perfect match processing is added only when a reference file exists. The
            // confirmation statistics below are configured for every file.
            if (translatableFile != null && translatableFile.BilingualReferenceFile != null)
            {
                (PerfectMatcher perfectMatchProcessor, ParagraphUnitProcessor paragraphUnitProcessor) = PerfectMatchHelper.EnsurePerfectMatchContentProcessorAdded(
                    FilterManager,
                    translatableFile,
                    multiFileConverter,
                    ReportError,
                    _studioLicense,
                    CheckCancel);
                
                _paragraphUnitProcessor = paragraphUnitProcessor;
            }
        
            _confirmationLevelStatistics.ConfigureConverter(executingTaskFile, multiFileConverter, GetTokenizer(executingTaskFile));
        }

        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile,
            IMultiFileConverter multiFileConverter)
        {
            CheckCancel();

            var perfectMatchContentProcessor = PerfectMatchHelper.GetPerfectMatchContentProcessor(multiFileConverter);

            // Counts are recorded only when the converter actually has the perfect match processor
            // and a report exists.
            if (perfectMatchContentProcessor != null && _perfectMatchReport != null)
            {
                lock (_perfectMatchReportLock)
                {
                    _perfectMatchReport.AddFileResult(
                        perfectMatchContentProcessor.TotalSegments,
                        perfectMatchContentProcessor.TransferredSegments,
                        executingTaskFile.TranslatableFile);
                }
            }

            CheckCancel();
            _confirmationLevelStatistics.FileComplete(executingTaskFile, multiFileConverter);

            // The result always signals success; errors are reported through ReportError instead.
            return new FileContentProcessingResult(true);
        }


        public override void TaskComplete()
        {
            base.TaskComplete();
            CheckCancel();
            // The report is built after base completion and a cancel check, so a cancelled task
            // produces no report.
            _perfectMatchReport?.BuildReport();

            _paragraphUnitProcessor?.Dispose();
        }

        /// <summary>
        /// Reports errors under the task template's name at Error level, attaching the exception
        /// when one is given.
        /// </summary>
        private void ReportError(string errorMessage, System.Exception ex = null)
        {
            if (ex != null)
            {
                Task.ReportMessage(TaskTemplate.Name, errorMessage, MessageLevel.Error, ex);
            }
            else
            {
                Task.ReportMessage(TaskTemplate.Name, errorMessage, MessageLevel.Error);
            }
        }
    }
}
