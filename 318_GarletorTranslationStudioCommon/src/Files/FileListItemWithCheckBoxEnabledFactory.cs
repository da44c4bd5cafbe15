/*
 * Builds checkbox-aware file list items for project or task files, taking each item's checkbox
 * state from a predicate given at construction.
 */
namespace Garletor.TranslationStudio.Common.Files
{
	public class FileListItemWithCheckBoxEnabledFactory : Garletor.TranslationStudio.Common.Files.Interfaces.IFileListItemFactory
	{
		private readonly System.Predicate<Garletor.ProjectApi.IProjectFile> _isCheckBoxEnabled;

		public FileListItemWithCheckBoxEnabledFactory(System.Predicate<Garletor.ProjectApi.IProjectFile> isCheckBoxEnabled)
		{
			_isCheckBoxEnabled = isCheckBoxEnabled;
		}

		/// <summary>
		/// Wraps the fixed value in a predicate that ignores its file, so every item gets the same
		/// state.
		/// </summary>
		public FileListItemWithCheckBoxEnabledFactory(bool checkBoxEnabled) : this(pf => checkBoxEnabled)
		{
		}

		public FileListItem CreateFileListItem(Garletor.ProjectApi.IProjectFile projectFile)
		{
			return new FileListItemWithCheckBoxEnabled(projectFile, _isCheckBoxEnabled(projectFile));
		}

		public FileListItem CreateFileListItem(Garletor.ProjectApi.ITaskFile taskFile)
		{
			// Task files are judged by their project file, so one predicate serves both inputs.
			return new FileListItemWithCheckBoxEnabled(taskFile, _isCheckBoxEnabled(taskFile.ProjectFile));
		}
	}
}
