using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;

namespace Garletor.TranslationStudio.Common.Tasks
{
	/// <summary>
	/// The job that runs an automatic task of a project (a single task or a task sequence) and saves the project:
	/// the task's progress is the job's, cancelling the job cancels the task, and a task that fails fails the job.
	/// The task's messages stay with the task and its files.
	/// </summary>
	public class ExecuteTasksJobRequest : AbstractJobRequest, IAutomaticCollaborativeTaskAware, IDisposable
	{
		private IJobExecutionContext _context;

		public ExecuteTasksJobRequest(IAutomaticCollaborativeTask task)
			: base(task.Name, true)
		{
			Task = task;
			Task.StatusChanged += Task_StatusChanged;
		}

		/// <summary>
		/// The task the job runs.
		/// </summary>
		public IAutomaticCollaborativeTask Task { get; }

		public override void Execute(IJobExecutionContext context)
		{
			_context = context;
			context.Canceled += Context_Canceled;
			try
			{
				new AutomaticTaskExecuter(Task).Execute();
			}
			finally
			{
				context.Canceled -= Context_Canceled;
				_context = null;
				// The files the task made and its results are written whatever the task's end.
				Task.Files.FirstOrDefault()?.ProjectFile.Project.Save();
			}

			if (Task.Status == TaskStatus.Failed)
			{
				throw new InvalidOperationException(StringResources.ExecuteTasksJobRequest_TaskFailed);
			}
		}

		public void Dispose()
		{
			Task.StatusChanged -= Task_StatusChanged;
		}

		private void Task_StatusChanged(object sender, EventArgs e)
		{
			_context?.ReportProgress(Task.PercentComplete, Task.Name);
		}

		private void Context_Canceled(object sender, EventArgs e)
		{
			Task.Cancel();
		}
	}
}
