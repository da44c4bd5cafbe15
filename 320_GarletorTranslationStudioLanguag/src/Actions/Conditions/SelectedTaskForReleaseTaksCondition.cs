/*
 * Decides whether a "release task" action is enabled for the selected manual tasks. The result has
 * to come from exactly one completed task whose project allows releasing files in Language Cloud.
 * The base task condition is exposed through an interface, and the check can also be called
 * directly.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
	interface ISelectedTaskForReleaseTaksCondition: ISelectedFileTaskForRelease
	{
		IProject Project { get; }
		
		IFilesViewService FilesViewService { get;  }
		
		IManualTask[] Tasks { get; }
	}

	interface ISelectedFileForReleaseTasksCondition: ISelectedFileTaskForRelease
	{
		IManualTask SelectedTask { get; set; }
		
		IProjectFile[] Files { get; }
	}

	class SelectedTaskForReleaseTaksCondition : SelectedTaskCondition, ISelectedTaskForReleaseTaksCondition
	{
		/// <summary>
		/// The base condition uses this to evaluate the selection, so its rule is the same one
		/// callers get from IsActionEnabled.
		/// </summary>
		protected override bool AreTasksSupported(IManualTask[] tasks)
		{
			return IsActionEnabled(tasks);
		}

		#region ISelectedTaksCondition implementation

		/// <summary>
		/// These explicit implementations pass the base condition's own members through the
		/// interface.
		/// </summary>
		IProject ISelectedTaskForReleaseTaksCondition.Project
		{
			get { return Project; }
		}

		IFilesViewService ISelectedTaskForReleaseTaksCondition.FilesViewService
		{
			get { return FilesViewService; }
		}

		IManualTask[] ISelectedTaskForReleaseTaksCondition.Tasks
		{
			get { return Tasks; }
		}

		#endregion

		public void Update()
		{
			// Makes the base condition evaluate the current selection again.
			base.UpdateValue();
		}

		internal bool IsActionEnabled(IManualTask[] tasks)
		{
			// The length test runs first, so an empty or multi-task array returns false before any
			// task is read. Only the first file of the task is used for the project permission
			// check.
			return tasks.Length == 1 && ((ITaskFile)tasks[0].Files[0]).ProjectFile.Project.AllowsOperation("ReleaseTaskFileInLanguageCloudOperation") &&
				   tasks[0].Status == TaskStatus.Completed;
		}
	}
}
