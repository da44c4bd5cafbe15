/*
 * Finds which of the given TM files a converter can handle and records each as a conversion. It
 * then runs two rounds of jobs, each behind a job progress dialog. The first is an analysis job
 * that fills a shared list of output TM infos. The second is one compound job built from that
 * list, which creates, imports into and, for large FGA-enabled TMs, builds models for each output.
 * Telemetry is sent last. The list handed to the analysis request is the only link between the two
 * rounds, so the second round depends on the analysis job having added entries to it.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.JobRequests;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
    public class FileBasedTmConvertOperation : IFileBasedTmConvertOperation
    {
        private readonly IJobService _jobService;
        private readonly IStudioWindow _studioWindow;
        private readonly IInternalUIFactory _internalUIFactory;

        private readonly IFileBasedTmConverterTelemetry _fbtmConverterTelemetry;

        public FileBasedTmConvertOperation(IStudioWindow studioWindow, IJobService jobService,
            IInternalUIFactory internalUIFactory, IFileBasedTmConverterTelemetry fbtmConverterTelemetry)
        {
            _jobService = jobService;
            _studioWindow = studioWindow;
            _internalUIFactory = internalUIFactory;
            _fbtmConverterTelemetry = fbtmConverterTelemetry;
        }

        public void StartOperation(string[] tmFilePaths, LanguagePair[] projectLanguagePairs, FileBasedTmConversions fbtmConversions, IEnumerable<IFileBasedTranslationMemoryConverter> fbtmConverters)
        {
            CheckForRequiredConversions(tmFilePaths, fbtmConversions, fbtmConverters);

            // Checked after CheckForRequiredConversions has added to the collection, so entries
            // the caller passed in also count; when it is empty, no job runs and no telemetry is
            // sent.
            if (!fbtmConversions.Any())
            {
                return;
            }

            var outputTranslationMemoryInfos = new List<IOutputTranslationMemory>();

            var analyzeFileBasedTmsJobRequest = new AnalyzeFileBasedTmsJobRequest(
                fbtmConversions, projectLanguagePairs, outputTranslationMemoryInfos);
            RunJobRequests(StringResources.AnalyzeFileBasedTmsJobRequest_Name, new IJobRequest[] { analyzeFileBasedTmsJobRequest });

            // No outputs from the analysis means nothing to create or import, and telemetry is
            // skipped here too.
            if (outputTranslationMemoryInfos.Count == 0)
            {
                return;
            }

            var allJobRequests = new List<IJobRequest>();
            // Jobs for every output go into a single compound job, in this order per output:
            // creation only when TranslationMemory is null, then the import, then model building
            // and alignment.
            foreach (var outputTranslationMemoryInfo in outputTranslationMemoryInfos)
            {
                // Already exists, do not create it again.
                if (outputTranslationMemoryInfo.TranslationMemory == null)
                {
                    allJobRequests.Add(new OutputTranslationMemoryCreationJobRequest(outputTranslationMemoryInfo));
                }

                allJobRequests.Add(new InputLanguagePairImportJobRequest(
                    outputTranslationMemoryInfo, outputTranslationMemoryInfo.InputLanguageDirection));

                // Calculate Fuzzy index & build translation model for the Default FGA model TM.
                if (outputTranslationMemoryInfo.TranslationMemoryCreator != null &&
                    outputTranslationMemoryInfo.ExpectedTUCount >= 1000 &&
                    outputTranslationMemoryInfo.Setup.FGASupport != LanguagePlatform.TranslationMemory.FGASupport.Off)
                {
                    allJobRequests.Add(new BuildTranslationModelJobRequest(outputTranslationMemoryInfo));
                    allJobRequests.Add(new AlignTranslationUnitsJobRequest(outputTranslationMemoryInfo));
                }
            }

            RunJobRequests(StringResources.FileBasedTmConvertOperation_Name, allJobRequests.ToArray());

            _fbtmConverterTelemetry.SendTelemetryData(fbtmConversions);
        }

        private void RunJobRequests(string name, IJobRequest[] jobRequests)
        {
            // The scheduled job is attached to the dialog before it is shown and cleared to null
            // again before the using block disposes the dialog.
            using (var jobProgressDialog = _internalUIFactory.CreateJobProgressDialog())
            {
                jobProgressDialog.Job = _jobService.ScheduleCompoundJob(name, jobRequests, true);
                jobProgressDialog.ShowDialog(_studioWindow.DefaultOwnerWindow);
                jobProgressDialog.Job = null;
            }
        }

        private void CheckForRequiredConversions(string[] tmFilePaths, FileBasedTmConversions fbtmConversions, IEnumerable<IFileBasedTranslationMemoryConverter> fbtmConverters)
        {
            foreach (var translationMemoryFilePath in tmFilePaths)
            {
                // The first converter in enumeration order whose IsSupported returns true wins;
                // paths with no supporting converter are skipped, and a path listed twice adds two
                // conversions.
                var converter = fbtmConverters.FirstOrDefault(candidate => candidate.IsSupported(translationMemoryFilePath));
                if (converter != null)
                {
                    fbtmConversions.Add(new FileBasedTmConversion
                    {
                        OriginalFilePath = translationMemoryFilePath,
                        Converter = converter
                    });
                }
            }
        }
    }
}
