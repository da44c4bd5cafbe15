/*
 * Extends the add-files controller with a dispatcher, merging files and taking a file back out of
 * a merged file, switching to another project, and backing up and restoring project files.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public interface IProjectFileDataController : IFileDataController
    {
        IDispatcherService DispatcherService { get; }

        void RemoveFileFromMergedFile(IProjectFile projectFile);

        void MergeProjectFiles(List<ProjectFile> projectFiles);

        void ChangeProject(IProject newProject);

        /// <summary>
        /// The string returned here is what RestoreBackedUpFiles later takes as its temporary
        /// location.
        /// </summary>
        string BackupProjectFiles();

        void RestoreBackedUpFiles(string temporaryLocation);
    }
}
