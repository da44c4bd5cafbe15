using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask
{
	/// <summary>
	/// The task sequence the new project's files are prepared with: the project's start task sequence (its
	/// template's) to begin with, or another of the workflow's.
	/// </summary>
	public class BatchTaskViewModel : ViewModelBase
	{
		private readonly IProjectWizardData _projectWizardData;

		public BatchTaskViewModel(IProjectWizardData projectWizardData, IBatchTaskDataProvider batchTaskDataProvider)
		{
			_projectWizardData = projectWizardData;
			TaskTemplates = batchTaskDataProvider.GetTaskTemplates();
		}

		public List<BatchTaskItem> TaskTemplates { get; }

		public BatchTaskItem SelectedTaskTemplate
		{
			get => Get(() => SelectedTaskTemplate);
			set => Set(() => SelectedTaskTemplate, value);
		}

		/// <summary>
		/// Selects the sequence the wizard data holds, else the project's start sequence, else the first.
		/// </summary>
		public void Load()
		{
			var current = _projectWizardData.TaskTemplate ?? _projectWizardData.Project?.StartTaskTemplate;
			SelectedTaskTemplate = TaskTemplates.FirstOrDefault(item => current != null && item.TaskTemplate.Id == current.Id)
				?? TaskTemplates.FirstOrDefault();
		}

		public void Save()
		{
			_projectWizardData.TaskTemplate = SelectedTaskTemplate?.TaskTemplate;
		}
	}
}
