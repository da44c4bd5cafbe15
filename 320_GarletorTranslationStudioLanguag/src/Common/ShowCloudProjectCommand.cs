/*
 * Opens a project's details page in the browser, but only for cloud-based or LC projects.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Helpers;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	public class ShowCloudProjectCommand
	{
		private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
		private readonly IProcessStarter _processStarter;

		public ShowCloudProjectCommand(ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter)
		{
			_languageCloudUriHelper = languageCloudUriHelper;
			_processStarter = processStarter;
		}

		public void OpenInBrowser(IProject project, string currentTenantId)
		{
			// Any other project does nothing.
			if (project.IsCloudBased || project.IsLCProject)
			{
				// The project Guid is converted to the id form that the project details URL
				// expects.
				var mongoProjectId = GuidToMongoIdConverter.ConvertToMongoId(project.Guid);
				_processStarter.StartBrowser(_languageCloudUriHelper.GetLocalizedAccountWebpage(currentTenantId, string.Format(Constants.ProjectDetailsUrl, mongoProjectId)));
			}
		}
	}
}
