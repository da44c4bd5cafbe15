/*
 * Builds the wizard for opening a server project. It sets the window size and icon, then adds
 * pages in the order they are shown: an optional project-selection page, a location page and a
 * processing page. The result is bound to the caller's data object, and every page is typed over
 * the same data interface.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard;
using Garletor.TranslationStudio.Common;
namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
	public class OpenServerProjectWizardFactory : IOpenServerProjectWizardFactory
	{
		public IWizard<IOpenServerProjectWizardData> CreateWizard(IOpenServerProjectWizardData data, bool showSelectProjectWizardPage = true)
		{
			// MinHeight equals Height, so the window can be narrowed to 865 but never made shorter
			// than it opens.
			WizardSettings wizardSettings = new WizardSettings
			{
				Width = 1015,
				Height = 655,
				MinWidth = 865,
				MinHeight = 655,
				WizardIcon = ImageResources.OpenServerProject.ToImageSource()
			};
			WizardBuilder<IOpenServerProjectWizardData> wizardBuilder = new WizardBuilder<IOpenServerProjectWizardData>();
			wizardBuilder.BuildWizardScreenWithProgressHeader(wizardSettings, false);
            // When false, the wizard opens directly on the location page, and the data object is
            // passed through unchanged.
            if (showSelectProjectWizardPage)
            {
			    wizardBuilder.AddPage(new WizardPageReference<IOpenServerProjectWizardData, SelectProjectWizardPage>("CreateProjectPackageWizard_FilesPage", StringResources.OpenServerProjectWizard_SelectProject_Title, StringResources.OpenServerProjectWizard_SelectProject_SubTitle, ImageResources.OpenServerProject, "Open_Server_Project"));
            }
            // AddPage returns the builder, so the processing page is chained after the location
            // page and always comes last.
            wizardBuilder.AddPage(new WizardPageReference<IOpenServerProjectWizardData, SelectLocationWizardPage>("CreateProjectPackageWizard_FilesPage", StringResources.OpenServerProjectWizard_SelectLocation_Title, StringResources.OpenServerProjectWizard_SelectLocation_SubTitle, ImageResources.OpenServerProject, "Open_Server_Project")).AddPage(new WizardPageReference<IOpenServerProjectWizardData, ProcessingOpenServerProjectWizardPage>("CreateProjectPackageWizard_ProcessingPage", StringResources.OpenServerProjectWizard_Processing_Title, StringResources.OpenServerProjectWizard_Processing_SubTitle, ImageResources.OpenServerProject, "Publish_Project_Publishing"));
			// The data object given here is the instance the wizard and its pages work on.
			return wizardBuilder.BuildWizard("OpenServerProjectWizard", StringResources.OpenServerProjectWizard_Title, data, ImageResources.OpenServerProject);
		}
	}
}
