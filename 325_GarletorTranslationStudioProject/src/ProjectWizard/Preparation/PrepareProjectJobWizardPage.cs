using System.Collections.Generic;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Preparation
{
	/// <summary>
	/// The new project wizard's last page: saves the project and prepares its source files with the task sequence
	/// the user picked (the project's start sequence when none was), as a job of the job service, and publishes it
	/// where the project server page prepared that; the wizard can be finished once the job completes.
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
			var requests = new List<IJobRequest> { new ExecuteTasksJobRequest(task) };
			// A project the project server page prepared for publication is then published, with its planned users
			// assigned their files.
			var publication = project.PublishProjectOperation;
			if (publication?.ServerUri != null && publication.Status == PublicationStatus.NotStarted)
			{
				var publishing = StudioPluginManager.Resolve<IJobRequestFactory<IPublishProjectSharedWizardData>>().CreateJob(new PublishProjectSharedWizardData
				{
					Project = project, ServerUri = publication.UnqualifiedServerUri, OrganizationPath = publication.OrganizationPath
				});
				requests.AddRange(publishing.Item2);
			}
			return jobService.ScheduleCompoundJob(taskTemplate.Name, requests.ToArray());
		}

		protected override IJobWizardPageControl CreateJobWizardPageControl()
		{
			return new PrepareProjectJobView();
		}
	}
}
