using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    /// <summary>
    /// Opens a package: asks the user for the package file (of the kinds the program opens) where none is given, then
    /// shows the open package wizard over the program's window. A project origin given is kept on the project the
    /// package is opened as; a project's icon path is the project API's own, so the icon path given is not kept.
    /// </summary>
    public class UIPackageOpener : IUIPackageOpener
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IOpenPackageWizardBuilder _openPackageWizardBuilder;
        private readonly IOpenPackageFileFiltersProvider _openPackageFileFiltersProvider;
        private readonly IFileOpener _fileOpener;

        public UIPackageOpener(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
            IOpenPackageWizardBuilder openPackageWizardBuilder, IOpenPackageFileFiltersProvider openPackageFileFiltersProvider, IFileOpener fileOpener)
        {
            _studioWindow = studioWindow;
            _projectManagementService = projectManagementService;
            _openPackageWizardBuilder = openPackageWizardBuilder;
            _openPackageFileFiltersProvider = openPackageFileFiltersProvider;
            _fileOpener = fileOpener;
        }

        public void Execute()
        {
            var packagePath = _fileOpener.OpenPackage(_studioWindow.NativeWindow, _openPackageFileFiltersProvider.GetFileFilters());
            if (!string.IsNullOrEmpty(packagePath))
            {
                Execute(packagePath, null, null, null);
            }
        }

        public void Execute(string packagePath, string iconPath, string projectOrigin, PackagingWizardDetail packagingWizardDetail)
        {
            var wizard = _openPackageWizardBuilder.Build(_projectManagementService, packagePath, packagingWizardDetail);
            if (wizard.ShowDialog(_studioWindow.NativeWindow) == WizardDialogResult.Ok && projectOrigin != null)
            {
                var packageImport = wizard.Data.PackageImport;
                if (packageImport?.Status == PackageStatus.Completed)
                {
                    packageImport.Project.ProjectOrigin = projectOrigin;
                    packageImport.Project.Save();
                }
            }
        }
    }
}
