using System.Drawing;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	/// <summary>
	/// The projects view: the parts whose metadata name it (the projects list, the selected project's details,
	/// attributes and task history) come from the program's view part registry, the list in its centre.
	/// </summary>
	internal class ProjectsView : AbstractDockingView
	{
		public const string ProjectsViewId = "ProjectsView";

		public ProjectsView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator)
			: base(loggerFactory, studioWindow, eventAggregator)
		{
		}

		public override string Id => ProjectsViewId;

		public override string Name => Garletor.Desktop.Platform.StringResources.ProjectsView_Name;

		public override string Description => StringResources.ProjectsView_Description;

		public override Icon Icon => ImageResources.ProjectsView;

		public override string InsertAfter => "SimpleStartView";
	}
}
