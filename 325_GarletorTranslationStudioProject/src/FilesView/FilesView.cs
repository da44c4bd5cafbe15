using System.Drawing;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.ProjectManagement.FilesView.ComandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view: the parts whose metadata name it (the current project's file list, and the parts of the program
	/// and its plug-ins over the list's selection) come from the program's view part registry. Its groups of the home
	/// ribbon are made by the files view's command bars builder.
	/// </summary>
	internal class FilesView : AbstractDockingView
	{
		public const string FilesViewId = "FilesView";

		private readonly IStudioWindow _studioWindow;
		private readonly IFilesViewCommandBarsBuilder _commandBarsBuilder;

		public FilesView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator,
			IFilesViewCommandBarsBuilder commandBarsBuilder)
			: base(loggerFactory, studioWindow, eventAggregator)
		{
			_studioWindow = studioWindow;
			_commandBarsBuilder = commandBarsBuilder;
		}

		/// <summary>
		/// The view's groups join the home ribbon, shown while the view is active. The view group's file list layouts combo
		/// box is another version (OTHER_FILE_LIST_LAYOUTS_VERSION: the list is no data list with layouts), so none is given.
		/// </summary>
		protected override void OnInit(ISettingsGroup settings)
		{
			base.OnInit(settings);
			_commandBarsBuilder.PopulateHomeRibbon(_studioWindow, CommandBars.Ribbon, null);
		}

		public override string Id => FilesViewId;

		public override string Name => Garletor.Desktop.Platform.StringResources.FilesView_Name;

		public override string Description => StringResources.FilesView_Description;

		public override Icon Icon => ImageResources.FilesView;

		public override string InsertAfter => "ProjectsView";
	}
}
