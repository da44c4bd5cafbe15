using System.Net;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.Server
{
	/// <summary>
	/// Stops the background synchronization of a project published on a project server, so that a change can be
	/// made to it alone, and brings the provider's server projects up to date first; with a permission, tells
	/// whether the user holds it on the server. The caller resumes the synchronization when done.
	/// </summary>
	public class SuspendAndSynchronizeProjectJobRequest : AbstractJobRequest
	{
		private readonly IProject _project;
		private readonly IServerProjectService _serverProjectService;
		private readonly string _permission;
		private readonly bool _suspendSynchronization = true;

		public SuspendAndSynchronizeProjectJobRequest(IProject project, IServerProjectService serverProjectService)
			: this(project, serverProjectService, null)
		{
		}

		public SuspendAndSynchronizeProjectJobRequest(IProject project, IServerProjectService serverProjectService, string permission)
			: base(StringResources.SuspendAndSynchronizeProjectJobRequest_Name)
		{
			_project = project;
			_serverProjectService = serverProjectService;
			_permission = permission;
		}

		/// <summary>
		/// Without <paramref name="suspendSynchronization"/> the projects are brought up to date and the background
		/// synchronization goes on (the editor's check-out checker, which resumes nothing).
		/// </summary>
		public SuspendAndSynchronizeProjectJobRequest(IProject project, IServerProjectService serverProjectService, bool suspendSynchronization)
			: this(project, serverProjectService, null)
		{
			_suspendSynchronization = suspendSynchronization;
		}

		/// <summary>
		/// Whether the user holds the permission asked about; null when none was asked about.
		/// </summary>
		public bool? HasPermission { get; private set; }

		/// <summary>
		/// Whether the server could not be reached to bring the projects up to date.
		/// </summary>
		public bool ServerConnectionError { get; private set; }

		public override void Execute(IJobExecutionContext context)
		{
			if (_suspendSynchronization)
			{
				_serverProjectService.StopProjectSynchronization(_project);
			}
			try
			{
				_project.ProjectsProvider.SynchronizeServerProjectInformation();
			}
			catch (WebException)
			{
				ServerConnectionError = true;
				throw;
			}
			if (_permission != null)
			{
				HasPermission = _project.ExecuteOperation("ServerUserHasPermissionOperation", _permission).IsSuccesful;
			}
		}
	}
}
