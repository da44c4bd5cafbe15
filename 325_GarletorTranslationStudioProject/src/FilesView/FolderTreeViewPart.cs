using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.ProjectManagement.FilesView.ComandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's folder tree (<see cref="FolderTreeViewPartControl"/>), made and followed by its controller, with
	/// the folder context menu of the files view's command bars builder.
	/// </summary>
	internal class FolderTreeViewPart : AbstractViewPart
	{
		private readonly IFolderTreeViewPartController _controller;
		private readonly IFilesViewCommandBarsBuilder _commandBarsBuilder;
		private readonly IStudioWindow _studioWindow;

		public FolderTreeViewPart(IFolderTreeViewPartController controller, IFilesViewCommandBarsBuilder commandBarsBuilder, IStudioWindow studioWindow)
		{
			_controller = controller;
			_commandBarsBuilder = commandBarsBuilder;
			_studioWindow = studioWindow;
		}

		/// <summary>
		/// The context menu is set before the controller makes the tree, which takes it.
		/// </summary>
		protected override void OnInit(ISettingsGroup settings)
		{
			_controller.SetContextMenu(_commandBarsBuilder.BuildFolderContextMenu(CommandBars, _studioWindow));
		}

		public override IInternalUIControl GetControl()
		{
			return _controller.GetControl();
		}
	}
}
