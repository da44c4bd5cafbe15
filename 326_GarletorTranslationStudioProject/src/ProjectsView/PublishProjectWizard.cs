/*
 * Sets up a two-page wizard, titled and iconed for publishing a project: a server location input
 * page followed by a processing page. Every page is typed on IPublishProjectWizardData, the data
 * object the caller passes to the constructor along with the form that hosts the wizard.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.ProjectsView;

namespace Garletor.TranslationStudio.ProjectServerPlugin.ProjectsView
{
    class PublishProjectWizard : AbstractWizard<IPublishProjectWizardData>
    {
        public PublishProjectWizard(IPublishProjectWizardData data, IWizardForm<IPublishProjectWizardData> wizardForm)
            : base("PublishProjectWizard", data, wizardForm)
        {
            // The same icon is passed again to both pages below.
            TitleIcon = PluginResources.ProjectServer_PublishProject_Icon;
            Title = StringResources.PublishProjectWizard_Title;
        }

        /// <summary>
        /// The server location page is registered before the processing page, in the order these
        /// calls run.
        /// </summary>
        protected override void AddWizardPages()
        {
            // Arguments run: page key, title, subtitle, icon, then a further string identifier.
            AddWizardPage(
                new WizardPageReference<IPublishProjectWizardData, ServerLocationWizardPage>(
                    "CreateProjectPackageWizard_FilesPage",
                    StringResources.
                        PublishProjectWizard_UserInputPublishProjectWizard_UserInputPage_Title,
                    StringResources.PublishProjectWizard_UserInputPage_SubTitle,
                    PluginResources.
                        ProjectServer_PublishProject_Icon, "Publish_Project_Details"));

            AddWizardPage(
                new WizardPageReference<IPublishProjectWizardData, ProcessingWizardPage>(
                    "CreateProjectPackageWizard_ProcessingPage",
                    StringResources.PublishProjectWizard_ProcessingPage_Name,
                    StringResources.PublishProjectWizard_ProcessingPage_Description,
                    PluginResources.ProjectServer_PublishProject_Icon, "Publish_Project_Publishing"));
        }
    }
}
