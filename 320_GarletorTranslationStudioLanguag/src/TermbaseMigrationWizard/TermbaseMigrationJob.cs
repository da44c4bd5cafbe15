/*
 * Runs a termbase migration as a background job. It creates a randomly named temporary folder,
 * passes each cloud termbase entry through the handler chain together with that folder, and
 * reports each termbase's success or failure as a JobFinished event. It then sends a final event
 * carrying telemetry for the termbases that succeeded. A failure in one termbase is reported and
 * skipped so the rest still run, while an exception escaping the loop is only logged. The
 * temporary folder is deleted in a finally block whether migration completes or throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Handlers;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Telemetry;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard
{
    public class TermbaseMigrationJob : AbstractJobRequest
    {
        private readonly ITermbaseMigration _termbaseMigration;
        private readonly IDirectory _directoryWrapper;
        private readonly ILogger _logger;
        private readonly IStudioWindow _studioWindow;
        private readonly IHandler<TermbaseMigrationData> _handler;

        public TermbaseMigrationJob(ITermbaseMigration termbaseMigration, IDirectory directoryWrapper, ILogger logger,
            IStudioWindow studioWindow, IHandler<TermbaseMigrationData> handler, string name) : base(name)
        {
            _termbaseMigration = termbaseMigration;
            _directoryWrapper = directoryWrapper;
            _logger = logger;
            _studioWindow = studioWindow;
            _handler = handler;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // The folder is created before the try block, so if creation throws, neither migration
            // nor cleanup runs and the exception leaves Execute.
            var tempFolder = CreateTempFolder();

            try
            {
                MigrateData(tempFolder);
            }
            catch (Exception ex)
            {
                // Only logs: no finished event is dispatched from here, so listeners receive only
                // the events dispatched before the failure.
                _logger.LogError(ex.ToString());
            }
            finally
            {
                Cleanup(tempFolder);
            }
        }

        private void MigrateData(string tempFolder)
        {
            // Starts at 0 and is updated only when a termbase's provider implements
            // ITermbaseMetrics.
            var termsCount = 0;

            var telemetryData = new TermbaseMigrationReturnData()
            {
                TelemetryData = new List<TermbaseMigrationTelemetryData>()
            };

            foreach (var data in _termbaseMigration.CloudTermbaseData)
            {
                var inputData = new TermbaseMigrationData();

                try
                {
                    inputData.TempFolder = tempFolder;
                    inputData.Input = data;

                    // The handler chain receives the shared temp folder and this termbase's data.
                    // Afterwards the provider is read back from the same input object for the term
                    // count.
                    _handler.Handle(inputData);
                }
                catch (Exception ex)
                {
                    // The failure event carries the exception and the termbase name. The continue
                    // that follows skips the telemetry entry, so failed termbases are left out of
                    // the final summary.
                    DispatchJobFinishedEvent(new JobResultEventArgs
                    {
                        isJobFinishedWithoutErrors = false,
                        JobExceptionDetails = ex,
                        ReturnedData = data.Name
                    });

                    continue;
                }

                if (inputData.Input.Provider is ITermbaseMetrics termbaseMetrics)
                {
                    termsCount = termbaseMetrics.TotalTermCount;
                }

                // Each successful termbase adds one telemetry entry. The language count is taken
                // from the same Languages collection that is stored alongside it.
                telemetryData.TelemetryData.Add(new TermbaseMigrationTelemetryData
                {
                    LanguageCount = data.Languages.Count,
                    TermbaseLanguages = data.Languages,
                    TermCount = termsCount
                });

                var jobResult = new JobResultEventArgs
                {
                    isJobFinishedWithoutErrors = true,
                    ReturnedData = data.Name
                };

                DispatchJobFinishedEvent(jobResult);
            }

            // Unlike the per-termbase events, ReturnedData here is the telemetry object rather
            // than a name. It is sent even when every termbase failed, carrying an empty list.
            DispatchJobFinishedEvent(new JobResultEventArgs
            {
                isJobFinishedWithoutErrors = true,
                ReturnedData = telemetryData
            });
        }

        private string CreateTempFolder()
        {
            // GetRandomFileName yields a fresh random name under the system temp path, so separate
            // job runs do not share a folder.
            var tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            _directoryWrapper.CreateDirectory(tempFolder);

            return tempFolder;
        }

        private void DispatchJobFinishedEvent(JobResultEventArgs evArg)
        {
            // Posts RaiseJobFinishedEvent through the studio window's BeginInvoke, so the event is
            // raised on that window's thread instead of the job's thread.
            _studioWindow.BeginInvoke(new MethodInvoker(() => RaiseJobFinishedEvent(evArg)));
        }

        private void Cleanup(string tempFolder)
        {
            if (_directoryWrapper.Exists(tempFolder))
            {
                // Deletes recursively, removing everything the handlers wrote into the folder.
                _directoryWrapper.Delete(tempFolder, true);
            }
        }
    }
}
