/*
 * Returns one folder path chosen through a dialog, including one for project packages.
 */
namespace Garletor.Desktop.Platform.Interfaces.FileSelection
{
	public interface ISinglePathSelector
	{
		string BrowseCreateProjectPackagesFolder(string defaultDirectory);

		string ShowFolderSelectionDialog(string title, string initialLocation);
	}
}
