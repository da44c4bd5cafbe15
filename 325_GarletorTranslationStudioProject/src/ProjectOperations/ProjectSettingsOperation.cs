using System;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	/// <summary>
	/// Opens a project's settings dialog through the project settings dialog helper. Its arguments are the project
	/// management service and, optionally, how to set up the dialog: a <see cref="ConfigureProjectSettingsDialogDelegate"/>,
	/// or the path of ids of the category (and page) to open it on. The composer's specification (a language cloud project
	/// downloaded to this computer, not disabled) holds for cloud projects; any other project that is not disabled has
	/// settings of its own.
	/// </summary>
	public class ProjectSettingsOperation : AbstractProjectOperation
	{
		private const string Id = "OpenSettingsOperation";

		private readonly IProjectSettingsDialogHelper _projectSettingsDialogHelper;
		private readonly IServerProjectService _serverProjectService;

		public ProjectSettingsOperation(IProjectOperationSpecification specification,
			IProjectSettingsDialogHelper projectSettingsDialogHelper, IServerProjectService serverProjectService)
			: base(specification)
		{
			_projectSettingsDialogHelper = projectSettingsDialogHelper;
			_serverProjectService = serverProjectService;
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			if (!Id.Equals(operationId, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			return project.IsLCProject ? base.IsAllowed(project, operationId) : !project.IsProjectDisabled;
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			if (project == null)
			{
				throw new ArgumentNullException(nameof(project));
			}
			var service = args?.OfType<IProjectManagementService>().FirstOrDefault();
			if (service == null)
			{
				throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
			}

			var configure = args.OfType<ConfigureProjectSettingsDialogDelegate>().FirstOrDefault();
			var path = args.OfType<string[]>().FirstOrDefault();
			if (configure == null && path != null && path.Length > 0)
			{
				configure = dialog => dialog.ActivateSettingsPage(path);
			}

			_projectSettingsDialogHelper.Show(project, service, _serverProjectService, configure);
			return new SimpleBooleanProjectOperationResult(true);
		}
	}
}
