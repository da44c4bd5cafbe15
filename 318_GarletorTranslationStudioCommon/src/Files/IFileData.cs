/*
 * Declares a contract for listing folders and project files, optionally through a filter, and for
 * raising events when folders or files change.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
	public delegate void FolderEventHandler(Folder folder);

	public interface IFileData
	{
		/// <summary>
		/// FolderChanged passes the affected folder, while FoldersChanged and FilesChanged carry
		/// only plain EventArgs.
		/// </summary>
		event FolderEventHandler FolderChanged;
		event EventHandler FoldersChanged;
		event EventHandler FilesChanged;

		List<Folder> GetRootFolders();

		List<IProjectFile> GetFiles(Folder folder, bool allDescendants);

		List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter);

		void Refresh();
	}

	public interface IProjectFileFilter
	{
		bool Check(IProjectFile projectFile);
	}
}
