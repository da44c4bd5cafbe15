using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// Light-weight representation of a project file as a row of a file list: the project file
	/// itself, or the file of a task together with the task file it came from.
	/// </summary>
	public class FileListItem
	{
		/// <summary>
		/// An item for a file of the project.
		/// </summary>
		public FileListItem(IProjectFile projectFile)
		{
			ProjectFile = projectFile;
		}

		/// <summary>
		/// An item for the file of a task; the project file is the one the task file refers to.
		/// </summary>
		public FileListItem(ITaskFile taskFile)
			: this(taskFile.ProjectFile)
		{
			TaskFile = taskFile;
		}

		public IProjectFile ProjectFile { get; set; }

		/// <summary>
		/// The task file the item was made from; null for an item made from a project file.
		/// </summary>
		public ITaskFile TaskFile { get; set; }

		/// <summary>
		/// The project file as a translatable file; null when it is not one (a reference file, for example).
		/// </summary>
		public ITranslatableFile TranslatableFile => ProjectFile as ITranslatableFile;

		/// <summary>
		/// The manual task file last assigned to the current user for this file, as the file knows it;
		/// null when the file is not localizable or has no such task file.
		/// </summary>
		public IManualTaskFile LastTaskFileAssignedToMe => (ProjectFile as ILocalizableFile)?.LastTaskFileAssignedToMe;
	}
}
