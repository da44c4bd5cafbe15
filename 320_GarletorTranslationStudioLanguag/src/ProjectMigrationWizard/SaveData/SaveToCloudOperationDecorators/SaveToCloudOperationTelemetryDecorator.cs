/*
 * Measures how long a save-to-cloud operation takes and reports it to telemetry. StartOperation
 * starts a new stopwatch and then the wrapped operation. The constructor subscribes to the wrapped
 * operation's finished event. On a successful finish, that handler stops the stopwatch and sends
 * the duration, the cloud due date and the current project.
 */
using System;
using System.Diagnostics;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Telemetry;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationDecorators
{
    public class SaveToCloudOperationTelemetryDecorator : SaveToCloudOperationDecorator
    {
        private readonly IProjectWizardTelemetryService _projectWizardTelemetryService;
        private readonly DateTime _lcProjectDueDateTime;
        /// <summary>
        /// Replaced with a new instance on each StartOperation call, so each run is timed from its
        /// own start.
        /// </summary>
        private Stopwatch _stopwatch;

        public SaveToCloudOperationTelemetryDecorator(ISaveToCloudOperation saveToCloudOperation, 
            IProjectWizardTelemetryService projectWizardTelemetryService,
            DateTime lcProjectDueDateTime,
            IProjectMigrationWizardData projectMigrationWizardData) : base(saveToCloudOperation, projectMigrationWizardData)
        {
            _projectWizardTelemetryService = projectWizardTelemetryService;
            _lcProjectDueDateTime = lcProjectDueDateTime;
            // Subscribed on the wrapped operation so the handler runs when that operation
            // completes.
            saveToCloudOperation.SaveToCloudJobFinishedEventHandler += SaveToCloudJobFinishedEvent;
        }

        public override void StartOperation()
        {
            _stopwatch = new Stopwatch();
            _stopwatch.Start();
            base.StartOperation();
        }

        private void SaveToCloudJobFinishedEvent(object sender, JobResultEventArgs e)
        {
            // Only error-free runs are tracked. On failure the stopwatch is not stopped and
            // nothing is sent.
            if (e.isJobFinishedWithoutErrors)
            {
                _stopwatch.Stop();
                // Uses the minutes, seconds and milliseconds components, so hours are dropped. For
                // example, 65.25 s gives "01:05:250ms".
                var duration = _stopwatch.Elapsed.ToString(@"mm':'ss':'fff") + "ms";

                // Project is read from the wizard data at completion time, not when the operation
                // started.
                _projectWizardTelemetryService.TrackProjectMigrationTelemetryEvents(duration, 
                    _lcProjectDueDateTime, 
                    Project);
            }
        }
    }
}
