/*
 * Internal contract for the folder tree view part: reports initialization, exposes its control and
 * accepts a context menu.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	internal interface IFolderTreeViewPartController
	{
		bool IsInitialized { get; }
		IInternalUIControl GetControl();
		void SetContextMenu(IContextMenu contextMenu);
	}
}
