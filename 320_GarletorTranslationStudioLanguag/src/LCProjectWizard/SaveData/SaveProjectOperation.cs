/*
 * Creates a Language Cloud project from wizard data as a chain of scheduled jobs: create the
 * project, attach its settings, upload the files, attach the uploaded files, start the workflow,
 * then download the project locally. Each step is scheduled from the Finished handler of the
 * previous job and checks that job's Status. Any status other than Ended shows a failure
 * notification, and once ProjectId is known it also tries to delete the remote project. Steps pass
 * data through the stored request objects and ProjectId. On success the local project list is
 * refreshed, the new project becomes current, and listeners hear about it through a callback and
 * an event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.Core.Globalization;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Notifications;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData.Jobs;
using Garletor.TranslationStudio.Common.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData
{
    public class SaveProjectOperation
    {
        private readonly IJobService _jobService;
        private readonly LanguageCloudProjectWizardData _languageCloudProjectWizardData;
        private readonly ILCSaveDataProviders _languageCloudSaveDataProviders;
        private readonly ILCProjectWizardStatusNotifier _languageCloudProjectWizardStatusNotifier;
        private readonly IProjectManagementService _projectManagementService;
        private readonly ILanguageCloudProjectIntegrator _languageCloudProjectIntegrator;
        /// <summary>
        /// Invoked with the new current project after a successful download. It may be null,
        /// because it is called with ?.
        /// </summary>
        private readonly Action<IProject> _languageCloudWizard_ProcessCompleted;
        private readonly ITrackTelemetryHelper _telemetryHelper;
        private readonly IDownloadProjectNotifier _downloadProjectNotifier;
        private readonly IEventAggregator _eventAggregator;
        private static readonly ILogger _log = LogProvider.GetLoggerFactory().CreateLogger<SaveProjectOperation>();

        /// <summary>
        /// Stays null until the create job ends successfully. Because of that, a failure before
        /// that point does not attempt to delete a project.
        /// </summary>
        public string ProjectId { get; set; }
        private CreateLCProjectJob CreateLCProjectRequest { get; set; }
        /// <summary>
        /// Kept between UploadFiles and AttachFilesToProject. The attach step reads each job's
        /// FileToUpload and LCFile from this same list to pair a wizard file with its upload
        /// result.
        /// </summary>
        private List<UploadFilesToFMSJob> UploadFileRequests { get; set; }
        private List<AttachFilesToLCProjectJob> AttachFileRequests { get; set; }
        private StartWorkflowJob StartWorkflowRequest { get; set; }
        private DownloadLCProjectJob DownloadRequest { get; set; }

        public SaveProjectOperation(ILCSaveDataProviders languageCloudSaveDataProviders,
                                    LanguageCloudProjectWizardData languageCloudProjectWizardData,
                                    IJobService jobService, ILCProjectWizardStatusNotifier languageCloudProjectWizardStatusNotifier,
                                    IProjectManagementService projectManagementService, ILanguageCloudProjectIntegrator languageCloudProjectIntegrator, Action<IProject> languageCloudWizard_ProcessCompleted,
                                    ITrackTelemetryHelper telemetryHelper, IDownloadProjectNotifier downloadProjectNotifier, IEventAggregator eventAggregator)
        {
            _languageCloudProjectWizardData = languageCloudProjectWizardData;
            _languageCloudSaveDataProviders = languageCloudSaveDataProviders;
            _jobService = jobService;
            _languageCloudProjectWizardStatusNotifier = languageCloudProjectWizardStatusNotifier;
            _projectManagementService = projectManagementService;
            _languageCloudProjectIntegrator = languageCloudProjectIntegrator;
            _languageCloudWizard_ProcessCompleted = languageCloudWizard_ProcessCompleted;
            _telemetryHelper = telemetryHelper;
            _downloadProjectNotifier = downloadProjectNotifier;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Returns as soon as the create job is scheduled. Every later step runs from job Finished
        /// handlers.
        /// </summary>
        public void StartOperation()
        {
            CreateProject();
        }

        /// <summary>
        /// Both handlers hang off the same create job. AttachProjectSettings checks the job
        /// status itself, and telemetry is sent even when creation fails.
        /// </summary>
        public void CreateProject()
        {
            _languageCloudProjectWizardStatusNotifier.ShowCreateProjectInProgressNotification(_languageCloudProjectWizardData.ProjectName);
            CreateLCProjectRequest = new CreateLCProjectJob(_languageCloudSaveDataProviders.ProjectProvider, _languageCloudProjectWizardData);
            var job = _jobService.ScheduleCompoundJob(StringResources.LCProjectWizard_CreateProjectJobName, CreateLCProjectRequest);
            job.Finished += AttachProjectSettings;
            job.Finished += TrackTelemetryEvent;
        }

        /// <summary>
        /// Sends two telemetry events from wizard data alone: the source-editing flag, and the file
        /// extensions together with the source and target ISO abbreviations. The job argument is
        /// not read, so the events go out whatever the job's outcome.
        /// </summary>
        public void TrackTelemetryEvent(IJob job)
        {
            _telemetryHelper.TrackTelemetryAllowSourceEditingEvent(_languageCloudProjectWizardData.AllowSourceEditing);

            // These are lazy LINQ sequences, evaluated when the telemetry helper enumerates them.
            // Duplicates are kept: two files with the same extension give two entries.
            var fileTypes = _languageCloudProjectWizardData.ProjectFiles.Select(f => f.FileExtension);
            // SourceLanguage is dereferenced below, so a null value makes this Finished handler
            // throw.
            Language sourceLanguage = _languageCloudProjectWizardData.SourceLanguage;
            var targetLanguages = _languageCloudProjectWizardData.TargetLanguages.Select(t => t.IsoAbbreviation);
            _telemetryHelper.TrackTelemetryFileTypesLanguages(fileTypes, sourceLanguage.IsoAbbreviation, targetLanguages);
        }

        public void AttachProjectSettings(IJob job)
        {
            // No cleanup happens on this path, since ProjectId has not been captured yet and there
            // is no project id to delete.
            if (job.Status != JobStatus.Ended)
            {
                ShowFailureNotification(job.Exception);
                return;
            }
            // Storing the id on the operation lets every later step, and CleanUpOnError, target
            // the same project.
            ProjectId = CreateLCProjectRequest.ProjectID;
            // This reads ProjectID from the create request after that job has finished
            // successfully.
            var attachLCProjectSettingsRequest = new AttachLCProjectSettingsJob(_languageCloudSaveDataProviders.ProjectProvider, _languageCloudProjectWizardData, CreateLCProjectRequest.ProjectID);
            var attachProjectSettingsJob = _jobService.ScheduleCompoundJob("Attach LanguageCloud Project Settings", attachLCProjectSettingsRequest);
            attachProjectSettingsJob.Finished += UploadFiles;
        }

        public void UploadFiles(IJob job)
        {
            // This checks the status of the settings job. A settings failure logged inside
            // AttachLCProjectSettingsJob still reaches here as Ended.
            if (job.Status == JobStatus.Ended)
            {
                _languageCloudProjectWizardStatusNotifier.ShowFilesUploadInProgressNotification(_languageCloudProjectWizardData.ProjectName);
                // One upload request is created per wizard file, in ProjectFiles order. All of
                // them are scheduled as a single compound job, so one Status decides whether
                // attaching goes ahead.
                UploadFileRequests = new List<UploadFilesToFMSJob>();
                _languageCloudProjectWizardData.ProjectFiles.ForEach(f => UploadFileRequests.Add(new UploadFilesToFMSJob(_languageCloudSaveDataProviders.FileManagementProvider, f)));
                var uploadFilesJob = _jobService.ScheduleCompoundJob(StringResources.LCProjectWizard_UploadJobName, UploadFileRequests.ToArray());
                uploadFilesJob.Finished += AttachFilesToProject;
            }
            else
            {
                ShowFailureNotification(job.Exception);
                // The settings step ended with a failure status, so the project created earlier is
                // deleted. The true or false result is not used.
                CleanUpOnError(ProjectId);
            }
        }

        public void AttachFilesToProject(IJob job)
        {
            if (job.Status == JobStatus.Ended)
            {
                _languageCloudProjectWizardStatusNotifier.ShowAttachFilesInProgressNotification(_languageCloudProjectWizardData.ProjectName);
                AttachFileRequests = new List<AttachFilesToLCProjectJob>();
                // Each attach request combines the wizard file's usage and extension with the
                // stored file's name, and passes the stored file's Id as the fileUrl argument. The
                // source language is passed as its ToString() text.
                UploadFileRequests.ForEach(r => AttachFileRequests.Add(new AttachFilesToLCProjectJob(_languageCloudSaveDataProviders.ProjectProvider, ProjectId,
                    r.FileToUpload.Usage, r.FileToUpload.FileExtension, r.LCFile.FileName, r.LCFile.Id, _languageCloudProjectWizardData.SourceLanguage.ToString())));
                // All attach requests run as one compound job, and the workflow starts only if
                // that whole job ends.
                var attachFilesToProject = _jobService.ScheduleCompoundJob(StringResources.LCProjectWizard_AttachFileJobName, AttachFileRequests.ToArray());
                attachFilesToProject.Finished += StartWorkflow;
            }
            else
            {
                ShowFailureNotification(job.Exception);
                CleanUpOnError(ProjectId);
            }
        }

        public void StartWorkflow(IJob job)
        {
            if (job.Status == JobStatus.Ended)
            {
                _languageCloudProjectWizardStatusNotifier.ShowStartWorkflowInProgressNotification(_languageCloudProjectWizardData.ProjectName);
                StartWorkflowRequest = new StartWorkflowJob(_languageCloudSaveDataProviders.ProjectProvider, ProjectId);
                var startWorkflowJob = _jobService.ScheduleCompoundJob(StringResources.LCProjectWizard_StartWorkflowJobName, StartWorkflowRequest);
                // UploadCompleted handles the end of the workflow job, not the end of the upload.
                startWorkflowJob.Finished += UploadCompleted;
            }
            else
            {
                ShowFailureNotification(job.Exception);
                CleanUpOnError(ProjectId);
            }
        }

        public void UploadCompleted(IJob job)
        {
            if (job.Status == JobStatus.Ended)
            {
                // Temporary files are deleted only on this success path; failure paths leave them
                // in place. Paths that no longer exist are skipped.
                DeleteAllTemporaryFiles(_languageCloudProjectWizardData.TemporaryFiles);
                DownloadRequest = new DownloadLCProjectJob(ProjectId, _languageCloudProjectIntegrator);
                var downloadJob = _jobService.ScheduleCompoundJob(StringResources.LCProjectWizard_DownloadJobName, DownloadRequest);
                downloadJob.Finished += DownloadCompleted;
            }
            else
            {
                ShowFailureNotification(job.Exception);
                CleanUpOnError(ProjectId);
            }
        }

        public void DownloadCompleted(IJob job)
        {
            if (job.Status == JobStatus.Ended)
            {
                _projectManagementService.ProjectListSynchronizer.RefreshProjectsListAsync();
                _projectManagementService.RefreshProjects();
                // The string id is converted with ToGuid to look up the local project.
                // CurrentProject is set before the callback runs so that the callback receives the
                // new project.
                _projectManagementService.CurrentProject = _projectManagementService.ProjectsProvider.GetProject(ProjectId.ToGuid());
                _languageCloudWizard_ProcessCompleted?.Invoke(_projectManagementService.CurrentProject);
                _languageCloudProjectWizardStatusNotifier.ShowPreparingProjectNotification(_languageCloudProjectWizardData.ProjectName, ProjectId.ToGuid());
                _eventAggregator.Publish(new ProjectDownloadedEvent(ProjectId.ToGuid()));
            }
            else
            {
                ShowFailureNotification(job.Exception);
                CleanUpOnError(ProjectId);
            }
        }

        private void ShowFailureNotification(Exception exception)
        {
            // A failure with no exception shows no notification here, but callers still run
            // CleanUpOnError.
            if (exception == null) { return; }
            // The top-level exception type is checked before its InnerException, and the first
            // match wins. For example, a bare ApiConnectionException shows the server-connection
            // message, while one wrapped inside another exception shows the internet-connection
            // message.
            if (exception is ApiUnauthorizedException ||
                exception is ApiConnectionException)
            {
                _languageCloudProjectWizardStatusNotifier.ShowServerConnectionFailureNotification(_languageCloudProjectWizardData.ProjectName);
            }
            else if (exception is StudioOfflineException)
            {
                _languageCloudProjectWizardStatusNotifier.ShowProjectCreationFailureNotification(_languageCloudProjectWizardData.ProjectName);
            }
            else if (exception is System.IO.PathTooLongException)
            {
                _downloadProjectNotifier.ShowWindowsExceedsMaxPathLengthNotification(_languageCloudProjectWizardStatusNotifier.NotificationId, _languageCloudProjectWizardData.ProjectName);
            }
            else if ((exception.InnerException is ApiConnectionException) ||
                     exception.InnerException is TaskCanceledException)
            {
                _languageCloudProjectWizardStatusNotifier.ShowInternetConnectionFailureNotification(_languageCloudProjectWizardData.ProjectName);
            }
            else if (exception.InnerException is ApiErrorException)
            {
                _languageCloudProjectWizardStatusNotifier.ShowApiErrorNotification(_languageCloudProjectWizardData.ProjectName, MapLanguageCloudErrorMessages(exception.InnerException.Message));
            }
            else
            {
                // Anything not matched above falls through to a generic save-failure notification
                // that carries the exception message and the exception itself.
                _languageCloudProjectWizardStatusNotifier.ShowProjectSaveFailureNotification(_languageCloudProjectWizardData.ProjectName, exception.Message, exception);
            }
        }

        private string MapLanguageCloudErrorMessages(string exceptionMessage)
        {
            string messageToShow;
            // Takes the text after the first "Error message:" and before "Status code:", then
            // trims it. For example, "... Error message: Invalid workflow id Status code: 400"
            // gives "Invalid workflow id". If "Status code:" is missing, the whole remainder is
            // used. If "Error message:" is missing, [1] throws IndexOutOfRangeException.
            string message = exceptionMessage.Split(new[] { "Error message:" }, StringSplitOptions.None)[1].Split(new[] { "Status code:" }, StringSplitOptions.None)[0].Trim();
            // Matching is exact and case-sensitive. Four known messages map to a resource naming
            // the invalid field, and any other message is shown as-is inside the generic API error
            // format.
            switch (message)
            {
                case "Invalid workflow id":
                    messageToShow = string.Format(StringResources.ProjectApiErrorResource, StringResources.LanguageCloudProjectWizard_WorkflowResource);
                    break;
                case "Invalid pricing model id":
                    messageToShow = string.Format(StringResources.ProjectApiErrorResource, StringResources.LanguageCloudProjectWizard_PricingModelResource);
                    break;
                case "Invalid translation profile id":
                    messageToShow = string.Format(StringResources.ProjectApiErrorResource, StringResources.LanguageCloudProjectWizard_TranslationEngineResource);
                    break;
                case "Invalid file processing configuration id":
                    messageToShow = string.Format(StringResources.ProjectApiErrorResource, StringResources.LanguageCloudProjectWizard_FileTypeConfigurationResource);
                    break;
                default:
                    messageToShow = string.Format(StringResources.ProjectLanguageCloudApiError, message);
                    break;
            }
            return messageToShow;
        }

        /// <summary>
        /// Returns the provider's delete result when an id is known. It returns false when
        /// projectId is null or the delete throws. On an exception it logs the error and shows the
        /// incomplete-creation notification instead of rethrowing.
        /// </summary>
        public bool CleanUpOnError(string projectId)
        {
            try
            {
                if (projectId != null)
                {
                    // Blocks until the async delete completes. Task.Run keeps its continuations
                    // off the calling thread's context.
                    return Task.Run(() => _languageCloudSaveDataProviders.ProjectProvider.DeleteProject(projectId)).GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                _log.LogError(ex, ex.Message);
                _languageCloudProjectWizardStatusNotifier.ShowProjectCreationIncompleteFailureNotification(_languageCloudProjectWizardData.ProjectName);
            }
            return false;
        }

        /// <summary>
        /// A null list throws at the foreach.
        /// </summary>
        private void DeleteAllTemporaryFiles(List<string> files)
        {
            foreach (var file in files)
            {
                if (System.IO.File.Exists(file))
                {
                    System.IO.File.Delete(file);
                }
            }
        }
    }
}
