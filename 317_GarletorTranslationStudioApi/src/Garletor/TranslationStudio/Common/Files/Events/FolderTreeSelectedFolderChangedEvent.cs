/*
 * Immutable message carrying the IProjectFolder given to its constructor; SelectedFolder returns
 * that same reference, null included.
 */
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.Files.Events
{
	public class FolderTreeSelectedFolderChangedEvent
	{
		public FolderTreeSelectedFolderChangedEvent(IProjectFolder selectedFolder)
		{
			SelectedFolder = selectedFolder;
		}

		public IProjectFolder SelectedFolder { get; }
	}
}
