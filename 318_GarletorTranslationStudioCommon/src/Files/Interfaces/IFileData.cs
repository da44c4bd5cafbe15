/*
 * Read side of a project's file tree. It returns root folders and the files of a folder,
 * optionally with its descendants or through a filter. It also offers Refresh and raises events
 * when folders or files change.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
	public interface IFileData
	{
		// Events
		event EventHandler FoldersChanged;

		event EventHandler FilesChanged;

		// Get the data
		List<Folder> GetRootFolders();

		List<IProjectFile> GetFiles(Folder folder, bool allDescendants);

		List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter);

		// Methods
		void Refresh();
	}
}
