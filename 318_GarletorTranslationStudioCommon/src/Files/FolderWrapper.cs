/*
 * Implements IFolder by passing each call to the static Folder methods, building hierarchical
 * structures and casting the given root to Folder when adding or removing files.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Files
{
	public class FolderWrapper : IFolder
	{
		#region IFolder Members

		public void AddToFileStructure(IProjectFolder rootFolder, IProjectFile file)
		{
			// The root must really be a Folder, or this cast throws InvalidCastException; the out
			// value is discarded.
			Folder.AddToFileStructure((Folder)rootFolder, file, out _);
		}

		public IProjectFolder CreateFileStructure(IProjectFile[] files, string rootFolderName)
		{
			return Folder.CreateFileStructure(files, rootFolderName, FileStructureMode.Hierarchical);
		}

		public bool RemoveFromFileStructure(IProjectFolder rootFolder, IProjectFile file)
		{
			return Folder.RemoveFromFileStructure((Folder)rootFolder, file, true, out _);
		}

		#endregion
	}
}
