/*
 * Contract for building the files view command bars: a folder context menu for a window, and the
 * home ribbon filled with a file list UI state combo box.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.ComandBars
{
	public interface IFilesViewCommandBarsBuilder
	{
		IContextMenu BuildFolderContextMenu(ICommandBars commandBar, IStudioWindow studioWindow);

		void PopulateHomeRibbon(IStudioWindow studioWindow, IRibbon ribbon, ICommandBarComboBox fileListControlUIStateCollectionComboBox);
	}
}
