/*
 * Starts the cloud migration job for the wizard's project and restores the project when the job
 * ends. StartOperation disables the project, clears the current project, subscribes to the job's
 * finish event and schedules the job in the background. When the job finishes, the result is
 * forwarded to SaveToCloudJobFinishedEventHandler. The project is then enabled again, and a
 * message check is requested for it.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Events;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData
{
    public class SaveToCloudOperation : ISaveToCloudOperation
    {
        private readonly IProjectMigrationWizardData _projectMigrationWizardData;
        private readonly IJobService _jobService;
        private readonly AbstractJobRequest _saveToCloudJob;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogger<SaveToCloudOperation> _logger;

        public SaveToCloudOperation(IProjectMigrationWizardData projectMigrationWizardData, IJobService jobService, IProjectManagementService projectManagementService, AbstractJobRequest saveToCloudJob, IEventAggregator eventAggregator, ILogger<SaveToCloudOperation> logger)
        {
            _projectMigrationWizardData = projectMigrationWizardData;
            _jobService = jobService;
            _projectManagementService = projectManagementService;
            _saveToCloudJob = saveToCloudJob;
            _eventAggregator = eventAggregator;
            _logger = logger;
        }

        public event EventHandler<JobResultEventArgs> SaveToCloudJobFinishedEventHandler;
        public IProject Project => _projectMigrationWizardData.Project;
        public void StartOperation()
        {
            RefreshProject(disableProject: true);
            // Subscribed before scheduling so that a job that finishes quickly does not raise its
            // event with no listener attached.
            _saveToCloudJob.JobFinishedEvent += SaveToCloudJobFinishedEvent;
            _saveToCloudJob.IsBackground = true;
            _jobService.ScheduleJob(_saveToCloudJob);
        }

        private void SaveToCloudJobFinishedEvent(object sender, JobResultEventArgs e)
        {
            SaveToCloudJobFinishedEventHandler?.Invoke(sender, e);
            // Runs whatever the result in the event args, so the project is enabled again after a
            // failed migration as well.
            RefreshProject(disableProject: false);

            // Upgrade finished, request status of messages:
            _logger.LogInformation($"Project {Project.Guid} has been migrated to the cloud. Checking messages.");
            _eventAggregator.Publish(new CheckProjectMessagesEvent(Project.Guid));
        }
        private void RefreshProject(bool disableProject)
        {
            if (disableProject)
            {
                // Cleared only when disabling; enabling does not set a current project again.
                _projectManagementService.CurrentProject = null;
            }
            Project.IsProjectDisabled = disableProject;
            _projectManagementService.RefreshProjects();
            // Published on both calls so listeners pick up the disabled state and later the
            // enabled one.
            _eventAggregator.Publish(new ProjectTypeChangedEvent(Project));
        }
    }
}
