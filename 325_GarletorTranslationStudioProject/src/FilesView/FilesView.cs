using System.Drawing;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view: the parts whose metadata name it (the current project's file list, and the parts of the program
	/// and its plug-ins over the list's selection) come from the program's view part registry.
	/// </summary>
	internal class FilesView : AbstractDockingView
	{
		public const string FilesViewId = "FilesView";

		public FilesView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator)
			: base(loggerFactory, studioWindow, eventAggregator)
		{
		}

		public override string Id => FilesViewId;

		public override string Name => Garletor.Desktop.Platform.StringResources.FilesView_Name;

		public override string Description => StringResources.FilesView_Description;

		public override Icon Icon => ImageResources.FilesView;

		public override string InsertAfter => "ProjectsView";
	}
}
