using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Tasks;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Preparation
{
	/// <summary>
	/// The new project wizard's last page: saves the project and prepares its source files with the task sequence
	/// the user picked (the project's start sequence when none was), as a job of the job service; the wizard can be
	/// finished once the job completes.
	/// </summary>
	public class PrepareProjectJobWizardPage : AbstractJobWizardPage<IProjectWizardData>
	{
		public override ICompoundJob Start(IJobService jobService)
		{
			return StartPreparation(Site.Data, jobService);
		}

		/// <summary>
		/// Schedules the preparation of the wizard's project.
		/// </summary>
		public static ICompoundJob StartPreparation(IProjectWizardData projectWizardData, IJobService jobService)
		{
			var project = projectWizardData.Project;
			project.Save();
			var taskTemplate = projectWizardData.TaskTemplate ?? project.StartTaskTemplate;
			var task = project.CreateNewAutomaticTask(taskTemplate, project.GetTranslatableFiles(project.SourceLanguage));
			return jobService.ScheduleCompoundJob(taskTemplate.Name, new IJobRequest[] { new ExecuteTasksJobRequest(task) });
		}

		protected override IJobWizardPageControl CreateJobWizardPageControl()
		{
			return new PrepareProjectJobView();
		}
	}
}
