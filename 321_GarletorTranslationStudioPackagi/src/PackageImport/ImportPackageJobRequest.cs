/*
 * Runs the open package wizard's import as a job. It picks a return package import or a project
 * package import from the package's type, then stores it in the shared wizard data so that
 * PackageOperation and the wizard's finish step can reach it. It then starts the import and relays
 * progress and cancellation through the status callback. If nothing asked to cancel and the import
 * ends in any status other than Completed, it becomes a PackageOperationFailedException carrying
 * the operation's error messages.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    /// <summary>
    /// The open package wizard's import: a return package comes back into the project it was made of, a project
    /// package becomes a project of the projects provider (in the folder the wizard proposes, if any).
    /// </summary>
    public class ImportPackageJobRequest : AbstractJobRequest, IPackageOperationJobRequest
    {
        private readonly IOpenPackageWizardData _data;
        private readonly IProjectsProvider _projectsProvider;

        public ImportPackageJobRequest(IOpenPackageWizardData data, IProjectsProvider projectsProvider)
            : base(StringResources.OpenPackageWizard_ImportingPage_Name, true)
        {
            _data = data;
            _projectsProvider = projectsProvider;
        }

        public IPackageOperation PackageOperation => _data.PackageImport;

        public override void Execute(IJobExecutionContext context)
        {
            // Reading PackageProject opens the package file if nothing has read it yet.
            IPackageImport packageImport = _data.PackageProject.PackageType == PackageType.ReturnPackage
                ? _projectsProvider.ImportReturnPackage(_data.PackageFilePath)
                : _projectsProvider.ImportProjectPackage(_data.PackageFilePath, _data.ProposedProjectFolder);
            _data.PackageImport = packageImport;

            // Cancellation is checked on each status change. A cancel request cancels the import
            // unless it has already failed or been cancelled, and only InProgress statuses report
            // progress.
            packageImport.StatusChanged += (packageOperation, status) =>
            {
                if (status != PackageStatus.Failed && status != PackageStatus.Cancelled && context.CancelRequested)
                {
                    packageImport.Cancel();
                }

                if (status == PackageStatus.InProgress)
                {
                    context.ReportProgress(packageOperation.PercentComplete, packageOperation.CurrentOperationDescription);
                }
            };

            packageImport.Start();
            // A pending cancel request is not treated as a failure: any final status passes, and
            // progress still ends at 100.
            if (!context.CancelRequested && packageImport.Status != PackageStatus.Completed)
            {
                throw PackageOperationFailedException.CreatePackageOperationFailedException(packageImport, StringResources.OpenPackageWizard_ImportFailed);
            }
            context.ReportProgress(100);
        }
    }
}
