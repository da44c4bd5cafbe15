/*
 * Folder selection: CreateDefaultDialog builds a dialog, GetFolderPath takes that dialog and
 * returns a path, and GetPathsInFolder lists files by pattern and extensions.
 */
namespace Garletor.Desktop.Platform.Interfaces.FileSelection
{
	public interface ISingleFolderPathSelector
	{
		IModalFolderSelectDialog CreateDefaultDialog(string title, string location);

		string GetFolderPath(IModalFolderSelectDialog folderSelectDialog);

		string[] GetPathsInFolder(string folderPath, bool isRecursive, string searchPattern, params string[] fileExtensions);
	}
}
