/*
 * Returns several paths chosen for a dialog title, start location and filter.
 */
namespace Garletor.Desktop.Platform.Interfaces.FileSelection
{
	public interface IMultiplePathSelector
	{
		string[] GetPaths(string title, string location, string filter);
	}
}
