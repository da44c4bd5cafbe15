/*
 * Rows are rebuilt from the project management service when the control is constructed, when its
 * projects or current project change, and when ShowProjects is called from outside. Selection
 * syncs both ways: the user's row choice is pushed to the projects view service, and that
 * service's selection is applied back onto the rows. A single flag keeps each direction from
 * echoing into the other. The control unhooks from both services when it is disposed.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	/// <summary>
	/// The list of the projects view: a row for each project of the project management service that the projects view's
	/// filter (if any) shows, with its name, status, due date, creation date and location; the current project's name in
	/// bold. The rows selected are the projects view service's selection, and a change of that selection (an action's, a
	/// project opened) selects their rows; a row opened (double-click or Enter) opens its project in the files view.
	/// </summary>
	internal class ProjectsListViewPartControl : UserControl, IInternalUIControl
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IProjectsViewService _projectsViewService;
		private readonly ListView _list;
		/// <summary>
		/// This is true while this code itself sets rows' Selected or the service's
		/// SelectedProjects. The SelectedIndexChanged and SelectedProjectsChanged handlers that
		/// such changes raise then return at once instead of bouncing the change back.
		/// </summary>
		private bool _updatingSelection;

		public ProjectsListViewPartControl(IProjectManagementService projectManagementService, IProjectsViewService projectsViewService)
		{
			_projectManagementService = projectManagementService;
			_projectsViewService = projectsViewService;
			// With HideSelection off, selected rows stay highlighted when the list loses focus.
			// MultiSelect lets several projects be selected together.
			_list = new ListView
			{
				Name = "ProjectsList",
				Dock = DockStyle.Fill,
				View = View.Details,
				FullRowSelect = true,
				HideSelection = false,
				MultiSelect = true
			};
			_list.Columns.Add(StringResources.ProjectsList_Name, 200);
			_list.Columns.Add(StringResources.ProjectsList_Status, 100);
			_list.Columns.Add(StringResources.ProjectsList_DueDate, 120);
			_list.Columns.Add(StringResources.ProjectsList_CreatedAt, 120);
			_list.Columns.Add(StringResources.ProjectsList_Location, 300);
			_list.SelectedIndexChanged += List_SelectedIndexChanged;
			_list.ItemActivate += List_ItemActivate;
			Controls.Add(_list);

			// A change of current project needs a full rebuild, because the bold row moves.
			_projectManagementService.ProjectsChanged += Service_ProjectsChanged;
			_projectManagementService.CurrentProjectChanged += Service_ProjectsChanged;
			_projectsViewService.SelectedProjectsChanged += ProjectsViewService_SelectedProjectsChanged;
			// The list starts filled, with the service's current selection already applied.
			ShowProjects();
		}

		public ListView List => _list;

		/// <summary>
		/// Lists the service's projects again, the selection kept.
		/// </summary>
		public void ShowProjects()
		{
			var filter = _projectsViewService.ProjectFilter;
			var current = _projectManagementService.CurrentProject;
			// Clear and item.Selected raise SelectedIndexChanged. Without the flag, the emptied
			// list would push an empty selection to the service and lose it.
			_updatingSelection = true;
			try
			{
				_list.BeginUpdate();
				_list.Items.Clear();
				// A null filter shows every project.
				foreach (var project in _projectManagementService.Projects.Where(p => filter == null || filter.ShouldDisplay(p)))
				{
					var item = new ListViewItem(project.Name) { Tag = project };
					item.SubItems.Add(project.Status.ToString());
					item.SubItems.Add(FormatDate(project.DueDate));
					item.SubItems.Add(FormatDate(project.CreatedAt));
					item.SubItems.Add(project.LocalDataFolder ?? string.Empty);
					// The match is by reference, so only the same object as CurrentProject is
					// shown bold.
					if (ReferenceEquals(project, current))
					{
						item.Font = new System.Drawing.Font(_list.Font, System.Drawing.FontStyle.Bold);
					}
					// Selection is restored from the service. A selected project the filter hides
					// stays in the service's selection but has no row.
					item.Selected = _projectsViewService.SelectedProjects.Contains(project);
					_list.Items.Add(item);
				}
				_list.EndUpdate();
			}
			finally
			{
				_updatingSelection = false;
			}
		}

		private static string FormatDate(DateTime date)
		{
			return date == DateTime.MinValue || date == DateTime.MaxValue ? string.Empty : date.ToLocalTime().ToString("g", CultureInfo.CurrentCulture);
		}

		private IProject[] SelectedRows()
		{
			// Tag holds the IProject set when the row was built.
			return _list.SelectedItems.Cast<ListViewItem>().Select(item => (IProject)item.Tag).ToArray();
		}

		private void List_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_updatingSelection)
			{
				return;
			}
			_updatingSelection = true;
			try
			{
				// The service raises SelectedProjectsChanged from this set, and that handler
				// returns early because the flag is set.
				_projectsViewService.SelectedProjects = SelectedRows();
			}
			finally
			{
				_updatingSelection = false;
			}
		}

		private void List_ItemActivate(object sender, EventArgs e)
		{
			var selected = SelectedRows();
			// Activating with several rows selected does nothing; only a single row opens its
			// project, with a switch to the files view.
			if (selected.Length == 1)
			{
				_projectsViewService.OpenProject(selected[0], true);
			}
		}

		private void Service_ProjectsChanged(object sender, EventArgs e)
		{
			// The services may raise events off the UI thread. BeginInvoke queues the rebuild on
			// the control's thread without waiting for it.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(ShowProjects));
				return;
			}
			ShowProjects();
		}

		private void ProjectsViewService_SelectedProjectsChanged(object sender, EventArgs e)
		{
			if (_updatingSelection)
			{
				return;
			}
			_updatingSelection = true;
			try
			{
				var selected = _projectsViewService.SelectedProjects;
				foreach (ListViewItem item in _list.Items)
				{
					// Every row is reset, so a row whose project left the selection is deselected.
					item.Selected = selected.Contains((IProject)item.Tag);
				}
			}
			finally
			{
				_updatingSelection = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unhooking stops the services from calling into a disposed control and from
				// keeping it referenced.
				_projectManagementService.ProjectsChanged -= Service_ProjectsChanged;
				_projectManagementService.CurrentProjectChanged -= Service_ProjectsChanged;
				_projectsViewService.SelectedProjectsChanged -= ProjectsViewService_SelectedProjectsChanged;
			}
			base.Dispose(disposing);
		}
	}
}
