using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    /// <summary>
    /// The open package wizard's last page: imports the package as a job of the job service; the wizard can be
    /// finished once it completes.
    /// </summary>
    public class ImportingPackageWizardPage : AbstractJobWizardPage<IOpenPackageWizardData>
    {
        public override ICompoundJob Start(IJobService jobService)
        {
            var data = (OpenPackageWizardData)Site.Data;
            return jobService.ScheduleCompoundJob(StringResources.OpenPackageWizard_Title,
                new IJobRequest[] { new ImportPackageJobRequest(data, data.ProjectManagementService.ProjectsProvider) });
        }
    }
}
