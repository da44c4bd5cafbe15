using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.Packaging.Convertors;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    /// <summary>
    /// What the open package wizard's pages share: the package file, the package project read from it (through the
    /// projects provider of the project management service, refused where the licence needs the package's grant and the
    /// package has none), and the import the importing page runs. Finishing makes the imported project the current one.
    /// </summary>
    public class OpenPackageWizardData : AbstractWizardData, IOpenPackageWizardData
    {
        private readonly IProjectManagementService _projectManagementService;
        private IPackageProject _packageProject;

        public OpenPackageWizardData(IProjectManagementService projectManagementService, string packageFilePath)
        {
            _projectManagementService = projectManagementService;
            PackageFilePath = packageFilePath;
        }

        public IProjectManagementService ProjectManagementService => _projectManagementService;

        public string PackageFilePath { get; set; }

        /// <summary>
        /// Whether the licence does not let project packages be opened, so that only a package that grants its own
        /// licence opens.
        /// </summary>
        public bool LicenseOverrideRequired { get; set; }

        /// <summary>
        /// The package as its project: read from the package file the first time it is asked for.
        /// </summary>
        public IPackageProject PackageProject
        {
            get
            {
                return _packageProject ?? (_packageProject = ((ILocalProjectServer)_projectManagementService.ProjectsProvider)
                    .OpenPackageProject(PackageFilePath, LicenseOverrideRequired));
            }
        }

        public IPackageImport PackageImport { get; set; }

        public IPackageConvertorDescriptor PackageConvertorDescriptor { get; set; }

        public string ProposedProjectFolder { get; set; }

        public override void OnFinish()
        {
            if (PackageImport != null && PackageImport.Status == PackageStatus.Completed)
            {
                _projectManagementService.RefreshProjects();
                _projectManagementService.CurrentProject = PackageImport.Project;
            }
        }
    }
}
