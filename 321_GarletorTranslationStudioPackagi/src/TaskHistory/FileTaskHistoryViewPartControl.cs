/*
 * Lists the task history of a project file in a details ListView. The Files setter stores the new
 * selection and rebuilds the rows at once, so the list always matches the last value set. Only a
 * selection of exactly one file adds rows, and each row carries its task file entry in Tag.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.TaskHistory
{
	/// <summary>
	/// The tasks of the one file selected (its <see cref="IProjectFile.TaskFileHistory"/>, oldest first) with their
	/// status and when they completed; none or several files selected show nothing.
	/// </summary>
	internal class FileTaskHistoryViewPartControl : UserControl, IInternalUIControl
	{
		private readonly ListView _tasks;
		/// <summary>
		/// Never null: it starts empty and the setter replaces null with an empty array, so
		/// ShowTasks can read Length without a check.
		/// </summary>
		private IProjectFile[] _files = new IProjectFile[0];

		public FileTaskHistoryViewPartControl()
		{
			_tasks = new ListView { Name = "Tasks", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
			_tasks.Columns.Add(StringResources.FileTaskHistory_Task, 200);
			_tasks.Columns.Add(StringResources.FileTaskHistory_Status, 100);
			_tasks.Columns.Add(StringResources.FileTaskHistory_CompletedAt, 120);
			Controls.Add(_tasks);
		}

		public ListView Tasks => _tasks;

		public IProjectFile[] Files
		{
			get { return _files; }
			set
			{
				_files = value ?? new IProjectFile[0];
				ShowTasks();
			}
		}

		private void ShowTasks()
		{
			// BeginUpdate and EndUpdate around the clear and refill keep the list from repainting
			// once per added row.
			_tasks.BeginUpdate();
			_tasks.Items.Clear();
			if (_files.Length == 1)
			{
				// A file whose history is null adds no rows instead of throwing.
				foreach (var taskFile in _files[0].TaskFileHistory ?? new ITaskFile[0])
				{
					// Only a scheduled task has a status and a completion time. Any other task, or
					// a null one, gets a row with its name, or no text, and two empty cells.
					var task = taskFile.Task as IScheduledTask;
					var item = new ListViewItem(taskFile.Task?.Name) { Tag = taskFile };
					item.SubItems.Add(task?.Status.ToString() ?? string.Empty);
					// MinValue and MaxValue both leave the cell empty. Any other time is converted
					// to local time and shown with the current culture's short date and short time
					// pattern ("g").
					item.SubItems.Add(task == null || task.CompletedAt == DateTime.MinValue || task.CompletedAt == DateTime.MaxValue
						? string.Empty : task.CompletedAt.ToLocalTime().ToString("g", CultureInfo.CurrentCulture));
					_tasks.Items.Add(item);
				}
			}
			_tasks.EndUpdate();
		}
	}
}
