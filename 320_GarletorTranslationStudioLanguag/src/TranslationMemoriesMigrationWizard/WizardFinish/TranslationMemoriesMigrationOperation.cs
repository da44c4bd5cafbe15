/*
 * Schedules the migration job with the job service as a background job and re-raises the job's
 * finished event as its own, which is the event the decorators attach to.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish
{
	public class TranslationMemoriesMigrationOperation : IMigrateTmsToCloudOperation
	{
		private readonly IJobService _jobService;
		private readonly AbstractJobRequest _migrateTmsToCloudJob;

		public TranslationMemoriesMigrationOperation(IJobService jobService, AbstractJobRequest migrateTmsToCloudJob)
		{
			_jobService = jobService;
			_migrateTmsToCloudJob = migrateTmsToCloudJob;
		}

		public event EventHandler<JobResultEventArgs> MigrateTmsToCloudJobFinishedEventHandler;

		public void StartOperation()
		{
			// Subscribed before scheduling so that a job that finishes quickly still has its
			// result passed on; each call adds another subscription.
			_migrateTmsToCloudJob.JobFinishedEvent += MigrateTmsToCloudJobFinishedEvent;
			_migrateTmsToCloudJob.IsBackground = true;
			_jobService.ScheduleJob(_migrateTmsToCloudJob);
		}

		private void MigrateTmsToCloudJobFinishedEvent(object sender, JobResultEventArgs e)
		{
			MigrateTmsToCloudJobFinishedEventHandler?.Invoke(sender, e);
		}
	}
}
