/*
 * Wires this assembly into the dependency container. It registers every startup action found in
 * the assembly, plus a factory for each controller that resolves the controller's dependencies
 * from the container.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	[ExcludeFromCodeCoverage]
	public class StudioAutomationIntegrationAPIModule : IModule
	{
		public void Initialize(IContainer container)
		{
			// Picks up every IStudioStartupAction implementation in this assembly without listing
			// them one by one.
			container.RegisterAll<IStudioStartupAction>(typeof(StudioAutomationIntegrationAPIModule).Assembly);
            // Dependencies are resolved when the factory runs, not while Initialize runs, so the
            // order of registration does not matter.
            container.Register(() => new EditorController(container.GetInstance<IStudioWindow>(),
				container.GetInstance<ITranslatableDocumentFromPathOpener>(), container.GetInstance<IEditorService>()));
            container.Register(() => new FilesController(container.GetInstance<IVisibleFilesProvider>(),
				container.GetInstance<IStudioWindow>()));
			container.Register(() => new ProjectsController(container.GetInstance<IStudioWindow>(), container.GetInstance<IProjectManagementService>(), container.GetInstance<IProjectsViewService>()));
			container.Register(() => new ReportsViewController(container.GetInstance<IStudioWindow>()));
			container.Register(() => new TranslationMemoriesViewController(container.GetInstance<IStudioWindow>()));
			container.Register(() => new WelcomeViewController(container.GetInstance<IStudioWindow>()));
		}

		/// <summary>
		/// This startup phase does nothing for this module.
		/// </summary>
		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container){}
	}
}
