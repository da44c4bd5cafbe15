using System;
using System.Globalization;
using System.Windows.Forms;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	/// <summary>
	/// The projects view's task history part: the tasks of the project selected (its automatic tasks, then its manual
	/// ones, through <see cref="ProjectTaskHistoryViewPartControlHelper"/>) with their status, progress and dates; a
	/// project whose tasks aren't downloaded, or none selected, shows why instead.
	/// </summary>
	internal class ProjectTaskHistoryViewPartControl : UserControl, IInternalUIControl
	{
		private readonly ProjectTaskHistoryViewPartControlHelper _helper;
		private readonly ListView _tasks;
		private readonly Label _message;
		private IProject _project;

		/// <summary>
		/// The language cloud's service and addresses are for cloud projects, whose history the cloud keeps; the tasks
		/// shown here are the project's own.
		/// </summary>
		public ProjectTaskHistoryViewPartControl(ILanguageCloudService languageCloudService, ProjectTaskHistoryViewPartControlHelper helper,
			ILanguageCloudUriHelper uriHelper)
		{
			_helper = helper;
			_tasks = new ListView { Name = "Tasks", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
			_tasks.Columns.Add(StringResources.TaskHistory_Task, 200);
			_tasks.Columns.Add(StringResources.TaskHistory_Status, 100);
			_tasks.Columns.Add(StringResources.TaskHistory_Progress, 70, HorizontalAlignment.Right);
			_tasks.Columns.Add(StringResources.TaskHistory_StartedAt, 120);
			_tasks.Columns.Add(StringResources.TaskHistory_CompletedAt, 120);
			_message = new Label { Name = "Message", Dock = DockStyle.Top, AutoSize = true, Visible = false };
			Controls.Add(_tasks);
			Controls.Add(_message);
		}

		public ListView Tasks => _tasks;

		public Label Message => _message;

		public IProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				ShowTasks();
			}
		}

		private void ShowTasks()
		{
			_tasks.Items.Clear();
			ShowMessage(null);
			if (_helper.CheckIsProjectSelected(_project, () => ShowMessage(StringResources.TaskHistory_NoProjectSelected))
				&& _helper.CheckIsProjectDownloaded(_project, () => ShowMessage(StringResources.TaskHistory_ProjectNotDownloaded)))
			{
				_helper.FindScheduledTasks(_project, ShowTasks, (message, exception) => ShowMessage(message));
			}
		}

		private void ShowTasks(IScheduledTask[] tasks)
		{
			_tasks.BeginUpdate();
			foreach (var task in tasks)
			{
				var item = new ListViewItem(task.Name) { Tag = task };
				item.SubItems.Add(task.Status.ToString());
				item.SubItems.Add(task.PercentComplete.ToString(CultureInfo.CurrentCulture) + "%");
				item.SubItems.Add(FormatDate(task.StartedAt));
				item.SubItems.Add(FormatDate(task.CompletedAt));
				_tasks.Items.Add(item);
			}
			_tasks.EndUpdate();
		}

		private void ShowMessage(string message)
		{
			_message.Text = message ?? string.Empty;
			_message.Visible = message != null;
		}

		private static string FormatDate(DateTime date)
		{
			return date == DateTime.MinValue || date == DateTime.MaxValue ? string.Empty : date.ToLocalTime().ToString("g", CultureInfo.CurrentCulture);
		}
	}
}
