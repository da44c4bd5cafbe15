using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
    /// <summary>
    /// The open server project wizard's last page: it opens the chosen project into the chosen folder through the
    /// program's projects provider, showing the job's progress.
    /// </summary>
    internal class ProcessingOpenServerProjectWizardPage : AbstractJobWizardPage<IOpenServerProjectWizardData>
    {
        public override ICompoundJob Start(IJobService jobService)
        {
            var projectManagementService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IProjectManagementService>();
            var request = new OpenServerProjectOperationJobRequest((ProjectsProvider)projectManagementService.ProjectsProvider, Site.Data);
            return jobService.ScheduleCompoundJob(request.Name, new IJobRequest[] { request });
        }
    }
}
