using System.Drawing;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	/// <summary>
	/// The projects view: the parts whose metadata name it (the projects list, the selected project's details,
	/// attributes and task history) come from the program's view part registry, the list in its centre.
	/// </summary>
	internal class ProjectsView : AbstractDockingView
	{
		public const string ProjectsViewId = "ProjectsView";

		private readonly IProjectManagementService _projectManagement;

		public ProjectsView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator,
			IProjectManagementService projectManagement)
			: base(loggerFactory, studioWindow, eventAggregator)
		{
			_projectManagement = projectManagement;
		}

		/// <summary>
		/// Opens the projects before the parts make their controls: opening them sets up the server project service's
		/// commute server manager, which the details part listens to.
		/// </summary>
		protected override void OnInitControl()
		{
			_ = _projectManagement.ProjectsProvider;
			base.OnInitControl();
		}

		public override string Id => ProjectsViewId;

		public override string Name => Garletor.Desktop.Platform.StringResources.ProjectsView_Name;

		public override string Description => StringResources.ProjectsView_Description;

		public override Icon Icon => ImageResources.ProjectsView;

		public override string InsertAfter => "SimpleStartView";
	}
}
