/*
 * Refreshes the projects list by handing the work to a RefreshProjectsListCommand. The command is
 * built once in the constructor from the injected services and is reused on every Execute, which
 * passes it a null parameter.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Commands;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class RefreshProjectsListAction : AbstractAction
	{
		private readonly IManagerCommand _managerCommand;

		public RefreshProjectsListAction(ILanguageCloudService languageCloudService, IProjectManagementService projectManagementService, IApplicationDispatcher dispatcher)
		{
			_managerCommand = new RefreshProjectsListCommand(languageCloudService, projectManagementService, dispatcher);
		}

		public override void Execute()
		{
			_managerCommand.Execute(null);
		}
	}
}
