/*
 * Builds the wizard for creating project packages. CreateWizard lays out five pages in a fixed
 * order (file selection, options, preview, additional contents, processing) on an 800 by 700
 * screen, ties them to the caller's data object and returns the wizard. For a published project it
 * also hooks the wizard's Finished and Canceled events. When the wizard closes either way, the
 * server project service's synchronization thread is resumed and the factory drops its references.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
    public class CreateProjectPackageWizardFactory : ICreateProjectPackageWizardFactory
    {
        private readonly IServerProjectService _serverProjectService;
        /// <summary>
        /// These two fields hold only the most recently created wizard and its data. A later
        /// CreateWizard call replaces them, and only the finish/cancel handler clears them.
        /// </summary>
        private ICreateProjectPackageWizardData _wizardData;
        private IWizard<ICreateProjectPackageWizardData> _wizard;

        public CreateProjectPackageWizardFactory(IServerProjectService serverProjectService)
        {
            _serverProjectService = serverProjectService;
        }

        public IWizard<ICreateProjectPackageWizardData> CreateWizard(
            ICreateProjectPackageWizardData data)
        {
            _wizardData = data;

            // The minimum size equals the initial size, so the window cannot be shrunk below 800
            // by 700.
            var screenSettings = new WizardSettings {Width = 800, Height = 700, MinWidth = 800, MinHeight = 700};
            var wizardBuilder = new WizardBuilder<ICreateProjectPackageWizardData>();

            // Pages appear in the order they are added. Each reference names its page type and
            // supplies an identifier, a title, a description, the shared icon and a further string
            // key.
            wizardBuilder.BuildWizardScreen(screenSettings)
                .AddPage(new WizardPageReference<ICreateProjectPackageWizardData, FilesWizardPage>(
                    "CreateProjectPackageWizard_FilesPage",
                    StringResources.CreateProjectPackageWizard_FileSelectionPage_Title,
                    StringResources.CreateProjectPackageWizard_FileSelectionPage_SubTitle,
                    ImageResources.CreateProjectPackage_Icon,
                    "Create_Project_Package_Wizard_Select_Files"))
                .AddPage(new WizardPageReference<ICreateProjectPackageWizardData, OptionsWizardPage>(
                    "CreateProjectPackageWizard_OptionsPage",
                    StringResources.CreateProjectpackageWizard_OptionsPage_Name,
                    StringResources.CreateProjectpackageWizard_OptionsPage_Description,
                    ImageResources.CreateProjectPackage_Icon,
                    "Create_Project_Package_Wizard_Project_Package_Options"))
                .AddPage(new WizardPageReference<ICreateProjectPackageWizardData, PreviewWizardPage>(
                    "CreateProjectPackageWizard_PreviewPage",
                    StringResources.CreateProjectpackageWizard_PreviewPage_Name,
                    StringResources.CreateProjectpackageWizard_PreviewPage_Description,
                    ImageResources.CreateProjectPackage_Icon,
                    "Create_Project_Package_Wizard_Review_Project_Packages"))
                .AddPage(new WizardPageReference<ICreateProjectPackageWizardData, AdditionalPackageContentsWizardPage
                >(
                    "CreateProjectPackageWizard_AdditionalContentsPage",
                    StringResources.CreateProjectPackageWizard_AdditionalContentsPage_Name,
                    StringResources.CreateProjectPackageWizard_AdditionalContentsPage_Description,
                    ImageResources.CreateProjectPackage_Icon,
                    "Create_Project_Package_Wizard_Additional_Options"))
                .AddPage(new WizardPageReference<ICreateProjectPackageWizardData, ProcessingWizardPage>(
                    "CreateProjectPackageWizard_ProcessingPage",
                    StringResources.CreateProjectpackageWizard_ProcessingPage_Name,
                    StringResources.CreateProjectpackageWizard_ProcessingPage_Description,
                    ImageResources.CreateProjectPackage_Icon,
                    "Create_Project_Package_Wizard_Creating_Packages"));

            // BuildWizard turns the pages configured above into a wizard with this name, title and
            // icon, bound to the caller's data object.
            _wizard = wizardBuilder.BuildWizard("CreateProjectPackageWizard",
                StringResources.CreateProjectPackageWizard_Title,
                _wizardData,
                ImageResources.CreateProjectPackage_Icon);

            // Handlers are attached only for published projects. For other projects nothing here
            // resumes synchronization, and the fields keep their references after the wizard
            // closes.
            if (_wizardData.Project.IsPublished)
            {
                _wizard.Canceled += WizardFinishedOrCancelled;
                _wizard.Finished += WizardFinishedOrCancelled;
            }

            return _wizard;
        }

        /// <summary>
        /// Runs on whichever of Canceled or Finished fires first. It acts on the _wizard field
        /// rather than on sender. Detaching both events keeps it from running twice, and nulling
        /// the fields releases the wizard and its data.
        /// </summary>
        private void WizardFinishedOrCancelled(object sender, System.EventArgs e)
        {
            _serverProjectService.CommuteServerManager.ResumeSynchronizationThread();

            _wizard.Canceled -= WizardFinishedOrCancelled;
            _wizard.Finished -= WizardFinishedOrCancelled;
            _wizard = null;
            _wizardData = null;
        }
    }
}
