/*
 * Coordinates server projects for the program: validating them on open, ensuring logon, and
 * starting or stopping their synchronization. Init must run after construction because it creates
 * CommuteServerManager, which nearly every other method, and the license-activation handler,
 * dereference. On license activation the service schedules a job to connect to project servers and
 * then starts the synchronization thread. Validation checks network, logon and a scheduled server
 * check in turn. Most failures there count the project as valid, so only missing network or a
 * confirmed missing project reject it.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Server;
using Microsoft.Extensions .Logging;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
	public class ServerProjectService : AbstractService, IServerProjectService
	{
		/// <summary>
		/// True only while one ValidateServerProject call runs. It makes validation skip the logon
		/// attempt and depend on a previous successful connection.
		/// </summary>
		private bool _isRestoringCurrentProject;
		private readonly IJobService _jobService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IIdentityInfoCache _identityInfoCache;
		private readonly IServerConnectionService _serverConnectionService;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
		/// <summary>
		/// Set by Init, not by the constructor.
		/// </summary>
		private IProjectsProvider _projectsProvider;
		private readonly IProjectRepositorySerializer _projectRepositorySerializer;

		public ServerProjectService(
			IJobService jobService,
			IEventAggregator eventAggregator,
			IExceptionHandlingService exceptionHandlingService,
			IIdentityInfoCache identityInfoCache,
			IServerConnectionService serverConnectionService,
			ILoggerFactory loggerFactory,
			IProjectServerCommuteClientFactory commuteClientFactory,
			IProjectRepositorySerializer projectRepositorySerializer)
		{
			_jobService = jobService;
			_eventAggregator = eventAggregator;
			_exceptionHandlingService = exceptionHandlingService;
			_identityInfoCache = identityInfoCache;
			_serverConnectionService = serverConnectionService;
			_loggerFactory = loggerFactory;
			_commuteClientFactory = commuteClientFactory;
			// The subscription is made at construction, but its handler uses CommuteServerManager,
			// which exists only after Init.
			eventAggregator.GetEvent<Platform.Interfaces.Events.LicenseActivated>().Subscribe(e => OnLicenseActivated());
			_projectRepositorySerializer = projectRepositorySerializer;
		}

		public void Init(IProjectsProvider projectsProvider)
		{
			_projectsProvider = projectsProvider;
			// A new manager replaces any earlier one each time Init is called.
			CommuteServerManager = new CommuteServerManager(
				_projectsProvider,
				_loggerFactory,
				_eventAggregator,
				_commuteClientFactory,
				_identityInfoCache,
				_projectRepositorySerializer
			);
			// The provider opens and synchronizes its server projects through the program's commute clients.
			if (projectsProvider is ProjectsProvider provider)
			{
				provider.CommuteClientFactory = _commuteClientFactory;
				provider.CommuteServerManager = CommuteServerManager;
			}
		}

		public bool ValidateServerProject(IProject serverProject, bool isRestoringCurrentProject)
		{
			// The flag is reset right after validation so later calls behave as ordinary
			// validation.
			_isRestoringCurrentProject = isRestoringCurrentProject;
			var result = ValidateServerProject(serverProject);
			_isRestoringCurrentProject = false;
			return result;
		}

		public LogonStatus EnsureUserLoggedOn(IProject serverProject, bool showErrorIfConnectionFailedPreviously, string errorMessage)
		{
			if (serverProject == null)
			{
				throw new ArgumentNullException(nameof(serverProject));
			}

			// Only projects whose publication status is Published are accepted. Other statuses
			// throw rather than returning a logon status.
			if (serverProject.PublishProjectOperation.Status != PublicationStatus.Published)
			{
				throw new ArgumentException("This method is only valid for server projects.");
			}
			
			// Without a network connection no logon is attempted, and the result is
			// ConnectionFailed.
			if (!CommuteServerManager.HasNetworkConnection)
			{
				return LogonStatus.ConnectionFailed;
			}

			var serverUri = serverProject.PublishProjectOperation.UnqualifiedServerUri;
			var originalUserName = serverProject.PublishProjectOperation.OriginalServerUserName;
			var originalUserType = serverProject.PublishProjectOperation.OriginalServerUserType;

			// The stored user type string is parsed by member name into UserManagerTokenType. A
			// string that names no member makes Enum.Parse throw.
			return _serverConnectionService.EnsureUserLoggedIn(serverUri, originalUserName, (UserManagerTokenType)Enum.Parse(typeof(UserManagerTokenType), originalUserType), showErrorIfConnectionFailedPreviously, errorMessage);
		}

		private void ConnectToProjectServers()
		{
			// Without a network connection nothing is scheduled, and the job is not retried here.
			if (!CommuteServerManager.HasNetworkConnection)
			{
				return;
			}

			_jobService.ScheduleJob(new ConnectToProjectServersJobRequest(_projectsProvider, _identityInfoCache
				, this
				));
		}

		/// <summary>
		/// Null until Init is called.
		/// </summary>
		public ICommuteServerManager CommuteServerManager { get; private set; }
		public void StopProjectSynchronization(IProject serverProject)
		{
			// Unpublished projects and projects not being synchronized are ignored, so repeated
			// calls do nothing.
			if (serverProject.IsPublished && CommuteServerManager.IsSynchronizingProject(serverProject))
			{
				CommuteServerManager.StopProjectSynchronization(serverProject);
			}
		}

		public void StartProjectSynchronization(IProject serverProject)
		{
			// The IsSynchronizingProject check keeps a project from being started twice.
			if (serverProject.IsPublished && !CommuteServerManager.IsSynchronizingProject(serverProject))
			{
				CommuteServerManager.StartProjectSynchronization(serverProject);
			}
		}

		public void StartProjectsSynchronization(IEnumerable<IProject> projects)
		{
			// Each project is checked separately, so unpublished or already synchronizing ones are
			// skipped while the rest start.
			foreach (var project in projects)
			{
				if (project.IsPublished && !CommuteServerManager.IsSynchronizingProject(project))
				{
					CommuteServerManager.StartProjectSynchronization(project);
				}
			}
		}

		/// <summary>
		/// No network gives false. Outside restore, a failed or cancelled logon gives true. During
		/// restore, no earlier good connection gives true. Otherwise a validation job is scheduled:
		/// failure is reported and gives true, completion with a missing project is reported and
		/// gives false, and any other outcome gives true.
		/// </summary>
		private bool ValidateServerProject(IProject serverProject)
		{
			var serverUri = serverProject.PublishProjectOperation.UnqualifiedServerUri;

			if (!CommuteServerManager.HasNetworkConnection)
			{
				return false;
			}

			if (!_isRestoringCurrentProject && EnsureUserLoggedOn(serverProject, false, null) != LogonStatus.LoggedOn)
			{
				// if failed logging on/user cancelled, assume that the current project is valid
				return true;
			}

			// if restoring the last active project, validate only if a previous connection to the server succeeded
			if (_isRestoringCurrentProject && !ServerConnectionSucceeded(serverUri))
			{
				return true;
			}

			var jobRequest = new ValidateServerProjectJobRequest(serverProject);
			// The job's Status is read directly after ScheduleJob returns.
			var job = _jobService.ScheduleJob(jobRequest);

			if (job.Status == JobStatus.Failed)
			{
				_exceptionHandlingService.HandleException(job.Exception, StringResources.ValidateServerProjectJobRequest_FailedToValidate);

				// if failed validating project, assume it is valid
				return true;
			}

			if (job.Status == JobStatus.Completed)
			{
				if (!jobRequest.ProjectExists)
				{
					// The message includes the project Guid so the missing project can be
					// identified.
					_exceptionHandlingService.HandleException(job.Exception, string.Format(StringResources.ValidateServerProjectJobRequest_ProjectWithIdDoesNotExist, serverProject.Guid));

					return false;
				}

				return true;
			}

			return true;
		}

		/// <summary>
		/// The identity cache is keyed by the server's absolute URI. Success needs both a Connected
		/// state and Valid credentials, so a connection with invalid credentials counts as failed.
		/// </summary>
		private bool ServerConnectionSucceeded(Uri serverUri)
		{
			if (!_identityInfoCache.ContainsKey(serverUri.AbsoluteUri))
			{
				return false;
			}

			var connInfo = _identityInfoCache.GetConnectionInfo(serverUri.AbsoluteUri);
			return connInfo.ConnectionStatus == ConnectionState.Connected &&
				connInfo.AuthenticationStatus == CredentialState.Valid;
		}

		private void OnLicenseActivated()
		{
			// Connecting is scheduled first, then the synchronization thread starts.
			ConnectToProjectServers();
			CommuteServerManager.StartSynchronizationThread();
		}
	}
}
