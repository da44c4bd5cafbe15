using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    /// <summary>
    /// The open package wizard's first page for a package of another format: converts it as a job; the wizard goes
    /// on once the job completes.
    /// </summary>
    public class ConvertingPackageWizardPage : AbstractJobInternalWizardPage<IOpenPackageWizardData>
    {
        public override ICompoundJob Start(IJobService jobService)
        {
            return jobService.ScheduleCompoundJob(StringResources.OpenPackageWizard_ConvertingPage_Name,
                new IJobRequest[] { new ConvertPackageJobRequest(Site.Data.PackageConvertorDescriptor, Site.Data.PackageFilePath) });
        }

        public override bool OnNext()
        {
            return true;
        }
    }
}
