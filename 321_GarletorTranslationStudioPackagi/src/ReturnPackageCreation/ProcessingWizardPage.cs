using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// The return package wizard's last page: makes the package as a job of the job service; the wizard can be finished
    /// once it completes.
    /// </summary>
    public class ProcessingWizardPage : AbstractJobWizardPage<ICreateReturnPackageWizardData>
    {
        public override ICompoundJob Start(IJobService jobService)
        {
            return jobService.ScheduleCompoundJob(StringResources.CreateReturnPackageWizard_Title,
                new IJobRequest[] { new CreateReturnPackageJobRequest(Site.Data) });
        }
    }
}
