/*
 * Assembles the publish-project wizard around a caller-supplied data object. The wizard has a
 * server-location input page followed by a processing page, sized 800×600 with a 640×480 minimum.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.ProjectServerPlugin.ProjectsView;

namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
    public class PublishProjectWizardFactory : IPublishProjectWizardFactory
    {
        public IWizard<IPublishProjectWizardData> Build(IPublishProjectWizardData wizardData)
        {
            WizardSettings wizardSettings = new WizardSettings { Width = 800, Height = 600, MinWidth = 640, MinHeight = 480 };

            WizardBuilder<IPublishProjectWizardData> wizardBuilder = new WizardBuilder<IPublishProjectWizardData>();
            // The chained AddPage calls register the server-location page first and the processing
            // page second. Each page reference pairs a page type with an identifier, a title, a
            // subtitle, the shared icon and a further key string.
            wizardBuilder.BuildWizardScreen(wizardSettings).AddPage(
                new WizardPageReference<IPublishProjectWizardData, ServerLocationWizardPage>(
                       "CreateProjectPackageWizard_FilesPage",
                       StringResources.PublishProjectWizard_UserInputPublishProjectWizard_UserInputPage_Title,
                       StringResources.PublishProjectWizard_UserInputPage_SubTitle, PluginResources.ProjectServer_PublishProject_Icon,
                       "Publish_Project_Details")).AddPage(
                new WizardPageReference<IPublishProjectWizardData, ProcessingWizardPage>(
                       "CreateProjectPackageWizard_ProcessingPage",
                       StringResources.PublishProjectWizard_ProcessingPage_Name,
                       StringResources.PublishProjectWizard_ProcessingPage_Description, PluginResources.ProjectServer_PublishProject_Icon,
                       "Publish_Project_Publishing"));
            // Hands wizardData to the built wizard, so both pages work on the object the caller
            // supplied.
            return wizardBuilder.BuildWizard("PublishProjectWizard", StringResources.PublishProjectWizard_Title, wizardData, PluginResources.ProjectServer_PublishProject_Icon);
        }
    }
}
