using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// What a <see cref="FileExplorerControl"/> shows of its file data: the folder picked in its tree and the files
	/// of that folder (with those of its subfolders, and only the translatable ones, as the control asks).
	/// </summary>
	public class FileDataController
	{
		public IFileData FileData { get; set; }

		public Folder SelectedFolder { get; set; }

		public List<IProjectFile> GetFiles(bool allDescendants, bool onlyTranslatableFiles)
		{
			if (FileData == null || SelectedFolder == null)
			{
				return new List<IProjectFile>();
			}
			return onlyTranslatableFiles
				? FileData.GetFiles(SelectedFolder, allDescendants, new TranslatableFileFilter())
				: FileData.GetFiles(SelectedFolder, allDescendants);
		}

		private class TranslatableFileFilter : IProjectFileFilter
		{
			public bool Check(IProjectFile projectFile)
			{
				return projectFile.FileRole == FileRole.Translatable;
			}
		}
	}
}
