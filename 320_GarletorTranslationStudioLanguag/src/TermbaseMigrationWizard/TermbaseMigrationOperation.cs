/*
 * Schedules the termbase migration job as a background job through the job service and re-raises
 * each of the job's finished events to its own subscribers, with this operation as the sender.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard
{
    public class TermbaseMigrationOperation : ITermbaseMigrationOperation
    {
        private readonly IJobService _jobService;
        private readonly AbstractJobRequest _termbaseMigrationJob;

        public TermbaseMigrationOperation(IJobService jobService, AbstractJobRequest termbaseMigrationJob)
        {
            _jobService = jobService;
            _termbaseMigrationJob = termbaseMigrationJob;
        }

        public event EventHandler<JobResultEventArgs> TermbaseMigrationFinishedEventHandler;

        public void StartOperation()
        {
            // The handler is attached before scheduling so that no early finished event is missed.
            // Calling StartOperation twice attaches it again, and each event is then forwarded
            // twice.
            _termbaseMigrationJob.JobFinishedEvent += SaveToCloudJobFinishedEvent;
            _termbaseMigrationJob.IsBackground = true;
            _jobService.ScheduleJob(_termbaseMigrationJob);
        }

        private void SaveToCloudJobFinishedEvent(object sender, JobResultEventArgs e)
        {
            TermbaseMigrationFinishedEventHandler?.Invoke(this, e);
        }
    }
}
