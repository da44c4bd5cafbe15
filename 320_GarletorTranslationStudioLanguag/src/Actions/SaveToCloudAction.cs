/*
 * Saves a single local project to the cloud through the project migration wizard. The action is
 * supported only when exactly one non-null project is selected and that project allows the
 * "SaveToCloudOperation" operation. Execute checks the same single-project rule again, closes the
 * project's open translatable documents, and stops if closing does not succeed. Only then does it
 * build a ProjectMigrationWizardPresenter and show the wizard, which checks the login before it
 * opens.
 */
using System.Windows;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class SaveToCloudAction : AbstractSelectedProjectAction
	{
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IEditorService _editorService;
		private readonly ILanguageCloudProjectWizardPreShowVerifier _languageCloudProjectWizardPreShowVerifier;

		public SaveToCloudAction(
			IExceptionHandlingService exceptionHandlingService,
			IStudioWindow studioWindow,
			IApiClientBuilder apiClientBuilder,
			IProjectManagementService projectManagementService,
			IProjectsViewService projectsViewService,
			IEditorService editorService,
			ILanguageCloudProjectWizardPreShowVerifier languageCloudProjectWizardPreShowVerifier)
			: base(studioWindow, projectManagementService, projectsViewService)
		{
			_exceptionHandlingService = exceptionHandlingService;
			_apiClientBuilder = apiClientBuilder;
			_editorService = editorService;
			_languageCloudProjectWizardPreShowVerifier = languageCloudProjectWizardPreShowVerifier;
		}
	    protected override void OnInit()
	    {
	        base.OnInit();
			UpdateAction();
	    }

		public override void Execute()
		{
			// The selection can change after the enabled state was computed, so the single
			// non-null project rule is checked again.
			if (Projects is not {Length: 1} || Projects[0] is null)
			{
				return;
			}

			// The wizard must not start while documents of this project stay open.
			if (!CloseAllDocuments(Projects[0]))
			{
				return;
			}


			var model = new ProjectMigrationWizardPresenter(Projects[0], _languageCloudProjectWizardPreShowVerifier, _studioWindow);
			model.ShowProjectMigrationWizardWithLoginVerification(_apiClientBuilder, _exceptionHandlingService);
		}

		protected override bool AreProjectsSupported(IProject[] projects)
		{
			if (projects is not {Length: 1} || projects[0] is null)
			{
				return false;
			}
            
			return projects[0].AllowsOperation("SaveToCloudOperation");
		}
		/// <summary>
		/// Closes only translatable documents whose project Guid matches. With documents open from
		/// projects A and B, saving A closes only A's document. The result of the editor's close
		/// call decides whether Execute goes on.
		/// </summary>
		private bool CloseAllDocuments(IProject project)
        {
        	return _editorService.CloseAllDocuments(document =>
        		document is ITranslatableDocument translatableDocument && 
        		translatableDocument.Descriptor.Project.Guid == project.Guid, true);
        }
	}
}
