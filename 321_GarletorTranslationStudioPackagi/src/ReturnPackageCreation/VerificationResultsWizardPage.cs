using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.Tasks;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// The return package wizard's verification results: verifies the selected files with the project's verification
    /// task as a job, whose messages the page shows; the wizard goes on once it completes.
    /// </summary>
    public class VerificationResultsWizardPage : AbstractJobInternalWizardPage<ICreateReturnPackageWizardData>
    {
        private const string VerificationTaskTemplateId = "Garletor.ProjectApi.AutomaticTasks.Verification";

        public override ICompoundJob Start(IJobService jobService)
        {
            var project = Site.Data.Project;
            var task = project.CreateNewAutomaticTask(project.ProjectsProvider.Workflow.GetTaskTemplateById(VerificationTaskTemplateId),
                Site.Data.SelectedTaskFiles.Select(taskFile => taskFile.ProjectFile).Distinct().ToArray());
            return jobService.ScheduleCompoundJob(task.Name, new IJobRequest[] { new ExecuteTasksJobRequest(task) });
        }

        public override bool OnNext()
        {
            return true;
        }
    }
}
