using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// Builds list items for both project files and task files, so either kind can appear in one
	/// file list.
	/// </summary>
	public interface IFileListItemFactory
	{
		/// <summary>
		/// Creates a file list item object for the specified file.
		/// </summary>
		/// <param name="projectFile">The project file.</param>
		/// <returns>The file list item object.</returns>
		FileListItem CreateFileListItem(IProjectFile projectFile);

		/// <summary>
		/// Creates a file list item object for the specified task file.
		/// </summary>
		/// <param name="taskFile">The task file.</param>
		/// <returns>The file list item object.</returns>
		FileListItem CreateFileListItem(ITaskFile taskFile);
	}
}
