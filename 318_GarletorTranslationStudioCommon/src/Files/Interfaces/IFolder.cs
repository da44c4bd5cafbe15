using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    /// <summary>
    /// Interface for handling folders.
    /// </summary>
    public interface IFolder
    {
        /// <summary>
        /// Adds a file to the file structure.
        /// </summary>
        /// <param name="rootFolder">
        /// The <see cref="IProjectFolder"/> representing the root.
        /// </param>
        /// <param name="file">
        /// The <see cref="IProjectFile"/> to add.
        /// </param>
        void AddToFileStructure(IProjectFolder rootFolder, IProjectFile file);

        /// <summary>
        /// Creates the file structure.
        /// </summary>
        /// <param name="files">
        /// Project files to create structure for.
        /// </param>
        /// <param name="rootFolderName">
        /// Title for the root folder item.
        /// </param>
        /// <returns>
        /// Returns a <see cref="IProjectFolder"/> representing the structure.
        /// </returns>
        IProjectFolder CreateFileStructure(IProjectFile[] files, string rootFolderName);

        /// <summary>
        /// Removes a file from the file structure.
        /// </summary>
        /// <param name="rootFolder">
        /// Root folder.
        /// </param>
        /// <param name="file">
        /// File to remove.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> if the file was removed, <c>false</c> otherwise.
        /// </returns>
        bool RemoveFromFileStructure(IProjectFolder rootFolder, IProjectFile file);
    }
}
