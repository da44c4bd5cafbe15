using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Tasks.ModelItems;
using Garletor.TranslationStudio.Common.Tasks.Renderers;

namespace Garletor.TranslationStudio.Common.Tasks
{
	/// <summary>
	/// Base wizard page that lists the execution items in order: before-jobs, then task templates,
	/// then after-jobs.
	/// </summary>
	public class AbstractTasksResultsUserControl : UserControl, IJobWizardPageControl
	{
		/// <summary>
		/// The task that will be executed.
		/// </summary>
		protected IAutomaticCollaborativeTask _task;
		/// <summary>
		/// The tasks to execute before the automatic task, collaborative or not.
		/// </summary>
		protected IJobRequest[] _executeBeforeTask;
		/// <summary>
		/// The tasks to execute after the automatic task, collaborative or not.
		/// </summary>
		protected IJobRequest[] _executeAfterTask;
		/// <summary>
		/// All the tasks to execute.
		/// </summary>
		protected ExecutionItem[] _executionItems;
		protected DataListColumn _nameColumn;
		protected DataListColumn _statusColumn;
		protected DataListColumn _messagesColumn;

		public IWizardControl Control
		{
			get
			{
				return this;
			}
		}

		public ICompoundJob Job { get; set; }

		public bool ShowPercentComplete
		{
			get => true;
			set { }
		}

		/// <summary>
		/// Must run before UpdateColumnSizes, which dereferences all three columns.
		/// </summary>
		protected void Init()
		{
			// One renderer instance serves both as the status cell renderer and as the image
			// provider for the name column.
			var executionItemStatusCellRenderer = new ExecutionItemStatusCellRenderer(this);

			_nameColumn = new DataListColumn()
			{
				Name = StringResources.AutomaticTasksResultsControl_NameColumn,
				DataMember = "FakeDataMember",
				CellRenderer = new ExecutionItemNameCellRenderer(),
				MinWidth = Garletor.Platform.UI.DpiAwareUtil.AdjustWidthForCurrentDpi(50),
				Width = Garletor.Platform.UI.DpiAwareUtil.AdjustWidthForCurrentDpi(200)
			};

			_nameColumn.DefaultCellRenderer.ImageProvider = executionItemStatusCellRenderer;

			_statusColumn = new DataListColumn()
			{
				Name = StringResources.AutomaticTasksResultsControl_StatusColumn,
				DataMember = "FakeDataMember",
				CellRenderer = executionItemStatusCellRenderer,
				MinWidth = Garletor.Platform.UI.DpiAwareUtil.AdjustWidthForCurrentDpi(50)
			};

			_messagesColumn = new DataListColumn()
			{
				Name = StringResources.AutomaticTasksResultsControl_MessagesColumn,
				DataMember = "FakeDataMember",
				CellRenderer = new ExecutionItemResultsCellRenderer(),
				MinWidth = Garletor.Platform.UI.DpiAwareUtil.AdjustWidthForCurrentDpi(100)
			};
		}

		/// <summary>
		/// Sets the task that will be executed.
		/// </summary>
		/// <param name="automaticTask">The task that will be executed.</param>
		/// <param name="executeBeforeTask">Tasks that will be executed before the main task.</param>
		/// <param name="executeAfterTask">Tasks that will be executed after the main task.</param>
		public virtual void SetTaskToExecute(IAutomaticCollaborativeTask automaticTask, IJobRequest[] executeBeforeTask, IJobRequest[] executeAfterTask)
		{
			_task = automaticTask;
			_executeBeforeTask = executeBeforeTask;
			_executeAfterTask = executeAfterTask;

			var executionItems = new List<ExecutionItem>();

			// The tasks that will execute before the file based tasks.
			for (int idx = 0; idx < executeBeforeTask.Length; idx++)
			{
				executionItems.Add(new JobRequestItem(executeBeforeTask[idx], true, idx));
			}

			// A complex task is flattened into its subtasks. Any subtask that is not automatic
			// makes the whole call fail, and no items are stored.
			if (_task is IComplexTask task)
			{

				foreach (var subTask in task.SubTasks)
				{
					if (!(subTask is IAutomaticTask))
					{
						throw new ArgumentException("Only automatic tasks are supported.");
					}

					AddTaskItems(executionItems, (IAutomaticTask)subTask);
				}
			}
			else
			{
				AddTaskItems(executionItems, _task);
			}

			// The tasks that will execute after the file based tasks.
			for (int idx = 0; idx < executeAfterTask.Length; idx++)
			{
				executionItems.Add(new JobRequestItem(executeAfterTask[idx], false, idx));
			}

			_executionItems = executionItems.ToArray();
		}

		private void AddTaskItems(List<ExecutionItem> executionItems, IAutomaticTask task)
		{
			var taskTemplates = task.TaskTemplates;
			// One item per task template, keyed by template index.
			for (int idx = 0; idx < taskTemplates.Length; idx++)
			{
				executionItems.Add(new TaskItem(task, idx));
			}
		}

		protected void UpdateColumnSizes(int listWidth)
		{
			_nameColumn.SizeToFit();
			_messagesColumn.SizeToFit();
			// The status column takes whatever width remains. It can become negative if the other
			// two columns are wider than the list.
			_statusColumn.Width = listWidth - _nameColumn.Width - _messagesColumn.Width;
		}

		public IJob GetBeforeTaskJob(int jobRequestIndex)
		{
			if (Job == null)
			{
				return null;
			}
			return Job.Jobs[jobRequestIndex];
		}

		public IJob GetAfterTaskJob(int jobRequestIndex)
		{
			if (Job == null)
			{
				return null;
			}

			// Job.Jobs holds the before-jobs first, then one entry, then the after-jobs. For
			// example, with 2 before-jobs, after-job 0 is at Jobs[3].
			return Job.Jobs[_executeBeforeTask.Length + 1 + jobRequestIndex];
		}
	}
}
