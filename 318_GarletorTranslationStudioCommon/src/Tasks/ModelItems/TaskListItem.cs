/*
 * Wraps a project task for list display, casting the stored task to its scheduled, manual or
 * automatic form. Members that need a manual task return an empty string or DateTime.MaxValue when
 * that cast yields null. The other members read the scheduled task directly.
 */
using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks.ModelItems
{
	public class TaskListItem
	{
		private readonly ITaskBase _task;

		public TaskListItem(IScheduledTask task)
		{
			_task = task;
		}

		public TaskListItem(ITaskBase task)
		{
			_task = task;
		}

		/// <summary>
		/// Null when the stored task is not an IScheduledTask, and ManualTask and AutomaticTask are
		/// cast from this value.
		/// </summary>
		public IScheduledTask Task { get => _task as IScheduledTask; }
		public IManualTask ManualTask { get => Task as IManualTask; }
		public IAutomaticTask AutomaticTask { get => Task as IAutomaticTask; }
		public string Name { get => _task.Name; }
		public string CreatedBy { get => UserHelper.GetDisplayName(Task.CreatedBy); }

		public string AssignedBy
		{
			get => ManualTask == null ? string.Empty : UserHelper.GetDisplayName(ManualTask.AssignedBy);
		}

		public string AssignedTo
		{
			get => ManualTask == null ? string.Empty : UserHelper.GetDisplayName(ManualTask.AssignedTo);
		}

		public DateTime CreatedAt { get => Task.CreatedAt; }
		public DateTime StartedAt { get => Task.StartedAt; }
		public DateTime CompletedAt { get => Task == null ? DateTime.MaxValue : Task.CompletedAt; }
		public DateTime DueDate { get => ManualTask == null ? DateTime.MaxValue : ManualTask.DueDate; }
		public string Comment { get => Task.Comment; }
		/// <summary>
		/// Reads the project from the first file only, so at least one file is required.
		/// </summary>
		public string ProjectName { get => Task.Files[0].ProjectFile.Project.Name; }

		public string Type
		{
			get
			{
				if (ManualTask != null)
				{
					if (ManualTask.ManualTaskTemplate != null && ManualTask.ManualTaskTemplate.IsImported)
					{
						return StringResources.TaskListControl_CloudManualTask;
					}

					return StringResources.TaskListControl_ManualTask;
				}

				if (AutomaticTask != null)
				{
					// Only the first template decides: if it is not locally executable, the task
					// is labelled as a cloud automatic task.
					if (AutomaticTask.TaskTemplates.Length >= 1 && !AutomaticTask.TaskTemplates[0].IsLocallyExecutable)
					{
						return StringResources.TaskListControl_CloudAutomaticTask;
					}

					return StringResources.TaskListControl_AutomaticTask;
				}
				return string.Empty;
			}
		}
	}
}
