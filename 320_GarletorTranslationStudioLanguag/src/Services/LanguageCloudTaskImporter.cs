/*
 * ImportAsync drives the whole import. It downloads the cloud project named by the
 * OpenTaskIdentifier and creates or updates the matching local project through the project
 * integrator. It then asks for the project's notification subscription and finds the opened task
 * among the project's manual tasks. Next it downloads that task's translatable files and schedules
 * a job that fetches details of the users the tasks name. Finally the project is opened on the
 * window's thread. Any exception is logged, tracked and shown as a notification, built from the
 * parsed cloud error when there is one, and the method returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.ProjectSettings;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers;
using Garletor.TranslationStudio.LanguageCloud.Startup;

namespace Garletor.TranslationStudio.LanguageCloud.Services
{
	/// <summary>
	/// Imports a cloud task opened from its link: the task's cloud project becomes (or updates) the local project of its
	/// id, the task's files are downloaded as its target files (their source files with them), the users the documents name are added to the project in
	/// a job, and the project is opened in the projects view. A failure is shown to the user and reported.
	/// </summary>
	public class LanguageCloudTaskImporter
	{
		/// <summary>
		/// Holds the opened link's project and task ids, which select the project and the task, and
		/// their names, which label an error notification. A missing name falls back to the id or
		/// to a default title.
		/// </summary>
		private readonly OpenTaskIdentifier _openTaskIdentifier;
		private readonly INotificationShower _notificationShower;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IStudioWindow _window;
		private readonly IProjectsViewService _projectsViewService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IJobService _jobService;
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IStudioBFFService _bffService;
		private readonly ILogger _logger;
		private readonly IMessageService _messageService;
		private readonly ILanguageCloudProjectIntegrator _languageCloudProjectIntegrator;
		private readonly IFilesHandler _filesHandler;
		private readonly ICloudExceptionParser _cloudExceptionParser;
		private readonly IDirectory _directoryWrapper;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly ILanguageCloudProjectUserDetailsUpdater _languageCloudProjectUserDetailsUpdater;
		private readonly ISourceFileHandler _sourceFileHandler;
		private readonly ITelemetryService _telemetryService;

		public LanguageCloudTaskImporter(OpenTaskIdentifier openTaskIdentifier, INotificationShower notificationShower,
			IProjectManagementService projectManagementService, IStudioWindow window, IProjectsViewService projectsViewService,
			IEventAggregator eventAggregator, IJobService jobService, ILanguageCloudService languageCloudService,
			IStudioBFFService bffService, ILoggerFactory loggerFactory, IMessageService messageService,
			ILanguageCloudProjectIntegrator languageCloudProjectIntegrator, IFilesHandler filesHandler,
			ICloudExceptionParser cloudExceptionParser, IDirectory directoryWrapper, IExceptionHandlingService exceptionHandlingService,
			ILanguageCloudProjectUserDetailsUpdater languageCloudProjectUserDetailsUpdater, ISourceFileHandler sourceFileHandler,
			ITelemetryService telemetryService)
		{
			_openTaskIdentifier = openTaskIdentifier;
			_notificationShower = notificationShower;
			_projectManagementService = projectManagementService;
			_window = window;
			_projectsViewService = projectsViewService;
			_eventAggregator = eventAggregator;
			_jobService = jobService;
			_languageCloudService = languageCloudService;
			_bffService = bffService;
			_logger = loggerFactory.CreateLogger<LanguageCloudTaskImporter>();
			_messageService = messageService;
			_languageCloudProjectIntegrator = languageCloudProjectIntegrator;
			_filesHandler = filesHandler;
			_cloudExceptionParser = cloudExceptionParser;
			_directoryWrapper = directoryWrapper;
			_exceptionHandlingService = exceptionHandlingService;
			_languageCloudProjectUserDetailsUpdater = languageCloudProjectUserDetailsUpdater;
			_sourceFileHandler = sourceFileHandler;
			_telemetryService = telemetryService;
		}

		/// <summary>
		/// Imports the task into the projects the provider holds; false when the cloud refused or the task is not in its
		/// project.
		/// </summary>
		public async Task<bool> ImportAsync(IProjectsProvider projectsProvider)
		{
			try
			{
				ProjectModelDownload cloudProject = await _bffService.DownloadProjectAsync(_openTaskIdentifier.ProjectId, true).ConfigureAwait(false);
				// Guid.Parse throws when the cloud id is not a Guid, and that throw ends in the
				// catch below.
				IProject project = projectsProvider.GetProject(Guid.Parse(cloudProject.Id));
				if (project == null)
				{
					project = _languageCloudProjectIntegrator.CreateStudioProject(cloudProject);
				}
				else
				{
					_languageCloudProjectIntegrator.UpdateStudioProject(cloudProject);
				}
				// This is published whether the project was just created or only updated.
				_eventAggregator.Publish(new SubscribeCloudProjectEvent(project.Guid));

				IManualTask task = project.ManualTasks.FirstOrDefault(t => IsOpenedTask(t));
				if (task == null)
				{
					// A project without the linked task ends here, with an information message and
					// false, before any file is downloaded.
					_messageService.ShowInformation(StringResources.ImportTask_WrongAccountMessage);
					return false;
				}

				// Task files that are not translatable files are left out of the download.
				ITranslatableFile[] files = task.Files.Select(f => f.ProjectFile).OfType<ITranslatableFile>().ToArray();
				bool downloaded = await _filesHandler.DownloadFilesAsync(_bffService, files, new List<IManualTask> { task }, project,
					new FilesMetadataSettingsManager(project)).ConfigureAwait(false);

				// The user details job is scheduled and the project is opened even when the
				// download returned false; that result only becomes the method's return value.
				_jobService.ScheduleJob(new UserDetailsJobRequest(project, _logger, new ProjectUsersCollector(project),
					_bffService, _languageCloudProjectUserDetailsUpdater));
				// The awaits above do not resume on the caller's context, so the projects view is
				// reached through the window's Invoke.
				_window.Invoke(new MethodInvoker(() => _projectsViewService.OpenProject(project, true)));
				return downloaded;
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, ex.Message);
				_telemetryService.TrackException(ex);
				CloudError error = _cloudExceptionParser.GetError(ex);
				string message = error == null
					? ex.Message
					: LanguageCloudExceptionMessageFormatter.GetMessage(error, StringResources.LCProject_CloudExceptionMessageContext,
						_openTaskIdentifier.ProjectName ?? _openTaskIdentifier.ProjectId).Message;
				// Each failure gets a new notification Guid, and all of them share one group name
				// with a clear action on that group.
				_notificationShower.Create(_openTaskIdentifier.TaskName ?? StringResources.OpenLCTaskName, Guid.NewGuid())
					.WithAlwaysVisibleDetails(new List<string> { message })
					.WithClearAction("LCTaskNotificationGroup")
					.Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
				return false;
			}
		}

		private bool IsOpenedTask(IManualTask task)
		{
			// Only the first Guid of the task id is compared, and a task id that yields no Guid
			// gives Guid.Empty.
			Guid taskGuid = task.Id.ToGuidArray().FirstOrDefault();
			// The link may carry the id either in the form ConvertToMongoId gives or as a Guid
			// string. Both comparisons ignore case, so an upper-case Guid string still matches.
			return string.Equals(taskGuid.ConvertToMongoId(), _openTaskIdentifier.TaskId, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(taskGuid.ToString(), _openTaskIdentifier.TaskId, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The users the project's tasks name (whom they are assigned to, and by whom).
		/// </summary>
		private sealed class ProjectUsersCollector : IDocumentUsersCollector
		{
			private readonly IProject _project;

			public ProjectUsersCollector(IProject project)
			{
				_project = project;
			}

			public IList<string> GetUserIds()
			{
				// Both the assignee and the assigner of each task count. Null and empty ids are
				// dropped and duplicates are kept once. For example, tasks assigned to A by B and
				// to A by nobody give A and B.
				return _project.ManualTasks
					.SelectMany(t => new[] { t.AssignedTo?.UserId, t.AssignedBy?.UserId })
					.Where(id => !string.IsNullOrEmpty(id))
					.Distinct()
					.ToList();
			}
		}
	}
}
