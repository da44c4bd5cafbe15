/*
 * Adds a docked details panel to the projects view that shows the one selected project. The
 * metadata class tells the platform the panel's ids, its single-instance flag, its top-docked
 * layout and the view part type to create. The view part builds its control on the first
 * GetControl call and then subscribes to selection changes and server sync completion, which share
 * one handler. UpdateDetails copies the current selection into the control.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	class ProjectDetailsViewPartMetadata : IViewPartMetadata
	{
		public string Id
		{
			get { return "ProjectsView_ProjectDetailsViewPart"; }
		}

		public string TargetViewId
		{
			get { return "ProjectsView"; }
		}


		public string TargetViewName
		{
			get { return Garletor.Desktop.Platform.StringResources.ProjectsView_Name; }
		}

		public string Title { get; set; } = StringResources.ProjectsView_ProjectDetailsViewPart_Name;

		public string Description { get; set; } = StringResources.ProjectsView_ProjectDetailsViewPart_Description;

		public System.Drawing.Icon Icon { get; set; } = ImageResources.ProjectsView;

		public ViewPartMetadataFlags Flags
		{
			get { return ViewPartMetadataFlags.OnlyOneInstance; }
		}

		public System.Type ViewPartType
		{
			get { return typeof(ProjectDetailsViewPart); }
		}

		public System.Collections.Generic.IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new System.Collections.Generic.List<DockingViewPartLayoutInfo>
		{
			new DockingViewPartLayoutInfo
			{
				PreferredGroupStyle = DockingGroupStyle.Independent,
				PreferredHeight = 300,
				MinimumWidth = 200,
				MinimumHeight = 150,
				PreferredLocation = DockedLocation.DockedTop,
				TargetConfigurationId = string.Empty
			}
		};
	}

	class ProjectDetailsViewPart : AbstractViewPart
	{
		private readonly IProjectsViewService _service;

		private ProjectDetailsViewPartControl _control;
		readonly IServerProjectService _serverProjectService;
		public ProjectDetailsViewPart(IServerProjectService serverProjectService, IProjectsViewService projectsViewService)
		{
			_serverProjectService = serverProjectService;
			_service = projectsViewService;
		}

		public override bool OnRemove()
		{
			// Detaches the sync handler from the server manager so that it stops calling into this
			// part once the part is removed.
			_serverProjectService.CommuteServerManager.SyncComplete -= _service_SelectedProjectsChanged;
			return true;
		}

		public override IInternalUIControl GetControl()
		{
			// Lazy creation means the subscriptions and the first fill run only once, however
			// often GetControl is called.
			if (_control == null)
			{
				_control = new ProjectDetailsViewPartControl();
				_service.SelectedProjectsChanged += _service_SelectedProjectsChanged;
				_serverProjectService.CommuteServerManager.SyncComplete += _service_SelectedProjectsChanged;
				UpdateDetails();
			}

			return _control;
		}

		public override void Refresh()
		{
			base.Refresh();

			UpdateDetails();
		}

		private void UpdateDetails()
		{
			var selectedProjects = _service.SelectedProjects;
			// Only one selected project is shown. An empty selection, or two or more projects,
			// clears the control by setting Project to null.
			if (selectedProjects.Length == 1)
			{
				_control.Project = selectedProjects[0];
				return;
			}

			_control.Project = null;
		}

		private void _service_SelectedProjectsChanged(object sender, System.EventArgs e)
		{
			// The event may be raised off the UI thread, so the call is marshalled with Invoke,
			// which blocks the raising thread until RefreshLazily has run on the control's thread.
			if (_control.InvokeRequired)
			{
				_control.Invoke(new System.Action(RefreshLazily));
				return;
			}

			RefreshLazily();
		}
	}
}
