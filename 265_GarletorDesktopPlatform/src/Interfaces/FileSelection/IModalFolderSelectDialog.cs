/*
 * Modal folder picker: set the labels, title and input path, call ShowDialog, which returns a
 * nullable bool, then read the read-only ResultName and ResultPath.
 */
namespace Garletor.Desktop.Platform.Interfaces.FileSelection
{
	public interface IModalFolderSelectDialog
	{
		string FileNameLabel { get; set; }

		bool ForceFileSystem { get; set; }

		string InputPath { get; set; }

		string OkButtonLabel { get; set; }

		string ResultName { get; }

		string ResultPath { get; }

		string Title { get; set; }

		bool? ShowDialog();
	}
}
