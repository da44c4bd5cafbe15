/*
 * Opens the create-project-package wizard as a dialog for a project, either for the whole project
 * or for a chosen set of files. Each call builds the wizard data through the data builder and
 * configures the shared wizard builder with window size, title and a fixed page sequence: files,
 * options, preview, additional contents and final page. It then builds the wizard over that data
 * with ICreatePackageWizardService as its backend and returns the ShowDialog result. The two
 * overloads differ only in the data builder call and in that the whole-project one also sets page
 * and window icons from the icons provider.
 */
using System;
using System.Windows.Media;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel;
using Garletor.Desktop.Platform.Interfaces;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    internal class CreatePackageWizardPresenter : ICreatePackageWizardPresenter
    {
        private readonly ICreateProjectPackageWizardDataBuilder _wizardDataBuilder;
        /// <summary>
        /// One builder instance is reused; each show call sets its configuration and pages again
        /// before Build.
        /// </summary>
        private readonly IWizardBuilder _wizardBuilder;
        private readonly Func<IIconsProvider> _iconsProvider;

        public CreatePackageWizardPresenter(
            ICreateProjectPackageWizardDataBuilder wizardDataBuilder,
            IWizardBuilder wizardBuilder)
        {
            _wizardDataBuilder = wizardDataBuilder;
            _wizardBuilder = wizardBuilder;
            // Resolved when the wizard is shown: the icons provider holds WPF resource dictionaries, which can't load
            // where WPF is not there (Mono), and the program's project operations take this presenter.
            _iconsProvider = StudioPluginManager.Resolve<IIconsProvider>;
        }

        public bool? ShowCreateProjectPackageWizard(IProject project)
        {
            // The data builder turns the project into the wizard data that the pages share.
            var data = _wizardDataBuilder.Build(project);
            // Minimum size is 640x480 and the window opens at 800x700; both icons are looked up by
            // the CreatePackage action name and cast to DrawingImage, and the provider is resolved
            // once for each.
            var configuration = new WizardConfiguration
            {
                Id = "CreateProjectPackageWizard",
                MinWidth = 640,
                MinHeight = 480,
                Width = 800,
                Height = 700,
                Title = StringResources.CreateProjectPackageWizard_Title,
                PageIconFallback = (DrawingImage)_iconsProvider().PackageIcons[ActionNames.CreatePackage.ToString()],
                WindowIcon = (DrawingImage)_iconsProvider().ServerProjectActionsIcons[ActionNames.CreatePackage.ToString()]
            };

            // Pages are added in the order the wizard walks through them.
            _wizardBuilder
                .SetConfiguration(configuration)
                .SetHeaderType(WizardHeaderType.HeaderAndMenu)
                .AddPage<ProjectPackageFilesView, ProjectPackageFilesViewModel>()
                .AddPage<OptionsView, OptionsViewModel>()
                .AddPage<PreviewView, PreviewViewModel>()
                .AddPage<AdditionalPackageContentsView, AdditionalPackageContentsViewModel>()
                .AddPage<FinalPageView, FinalPageViewModel>();
            var wizard = _wizardBuilder.Build<ICreateProjectPackageWizardData, ICreatePackageWizardService>(data);

            // Returns the nullable result that ShowDialog gives.
            return wizard.ShowDialog();
        }

        public bool? ShowCreateProjectPackageWizard(IProject project, IProjectFile[] files)
        {
            // Builds data limited to the given files; this overload sets no page or window icon.
            var data = _wizardDataBuilder.Build(project, files);
            var configuration = new WizardConfiguration
            {
                Id = "CreateProjectPackageWizard",
                MinWidth = 640,
                MinHeight = 480,
                Width = 800,
                Height = 700,
                Title = StringResources.CreateProjectPackageWizard_Title
            };

            _wizardBuilder
                .SetConfiguration(configuration)
                .SetHeaderType(WizardHeaderType.HeaderAndMenu)
                .AddPage<ProjectPackageFilesView, ProjectPackageFilesViewModel>()
                .AddPage<OptionsView, OptionsViewModel>()
                .AddPage<PreviewView, PreviewViewModel>()
                .AddPage<AdditionalPackageContentsView, AdditionalPackageContentsViewModel>()
                .AddPage<FinalPageView, FinalPageViewModel>();
            var wizard = _wizardBuilder.Build<ICreateProjectPackageWizardData, ICreatePackageWizardService>(data);

            return wizard.ShowDialog();
        }
    }
}
