using System;
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// A fixed set of project files shown as a folder tree: one root, named as the caller gives it, over the folders
	/// of the files' paths in the project.
	/// </summary>
	public class SimpleFileData : IFileData
	{
		private readonly IProjectFile[] _files;
		private readonly string _rootFolderName;
		private Folder _root;

		public SimpleFileData(IProjectFile[] files, string rootFolderName)
		{
			_files = files ?? new IProjectFile[0];
			_rootFolderName = rootFolderName;
			_root = Folder.CreateFileStructure(_files, _rootFolderName);
		}

		/// <summary>Not raised: the files are fixed, so no single folder changes.</summary>
		public event FolderEventHandler FolderChanged;

		public event EventHandler FoldersChanged;

		public event EventHandler FilesChanged;

		public List<Folder> GetRootFolders()
		{
			return new List<Folder> { _root };
		}

		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants)
		{
			return folder.GetFiles(allDescendants);
		}

		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter)
		{
			return folder.GetFiles(allDescendants, filter);
		}

		/// <summary>Builds the folder tree again and tells the views that show it.</summary>
		public void Refresh()
		{
			_root = Folder.CreateFileStructure(_files, _rootFolderName);
			FoldersChanged?.Invoke(this, EventArgs.Empty);
			FilesChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
