using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	/// <summary>
	/// Shows the project's settings dialog through the settings dialog helper (the composer's specification: a cloud
	/// project only once activated). Its arguments are the project management service that lists the project and,
	/// optionally, a delegate that configures the dialog before it is shown (the page to open at).
	/// </summary>
	public class ProjectSettingsOperation : AbstractProjectOperation
	{
		private const string Id = "ProjectSettingsOperation";
		private readonly IProjectSettingsDialogHelper _projectSettingsDialogHelper;
		private readonly IServerProjectService _serverProjectService;

		public ProjectSettingsOperation(IProjectOperationSpecification specification, IProjectSettingsDialogHelper projectSettingsDialogHelper,
			IServerProjectService serverProjectService)
			: base(specification)
		{
			_projectSettingsDialogHelper = projectSettingsDialogHelper;
			_serverProjectService = serverProjectService;
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			if (args == null || args.Length == 0)
			{
				throw new ArgumentNullException(StringResources.NullArgumentReceived);
			}
			if (!(args[0] is IProjectManagementService service) || (args.Length > 1 && args[1] != null && !(args[1] is ConfigureProjectSettingsDialogDelegate)))
			{
				throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
			}

			var configure = args.Length > 1 ? (ConfigureProjectSettingsDialogDelegate)args[1] : null;
			_projectSettingsDialogHelper.Show(project, service, _serverProjectService, configure);
			return new SimpleBooleanProjectOperationResult(true);
		}
	}
}
