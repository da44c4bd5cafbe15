using System;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Callbacks made during a package import. They let the caller choose the data folder for a new
    /// project, decide whether local files are overwritten, and decide whether a package is
    /// imported again.
    /// </summary>
    public interface IPackageImportEvents
    {
        /// <summary>
        /// retrieve the folder where the local files from the package will be placed
        /// </summary>
        /// <param name="projectPackageImport">package where the integration instructed the import to import into</param>
        /// <param name="projectsProvider">project provider</param>
        /// <param name="projectName">recommended project name taken from the package</param>
        /// <returns>the folder path for the data folder</returns>
        String GetLocalDataFolderForNewProject(IProjectPackageImport projectPackageImport, IProjectsProvider projectsProvider, String projectName);

        /// <summary>
        /// call for confirmation before the local file is overwwritten
        /// </summary>
        /// <param name="project">the project</param>
        /// <param name="localizableFile">the file</param>
        OverwriteFileEventResult ShouldOverwriteLocalizableFile(IProject project, ILocalizableFile localizableFile);

        /// <summary>
        /// Determines whether package should be imported again.
        /// </summary>
        /// <param name="packageImport">Currently running package import.</param>
        bool ShouldImportPackageAgain(IPackageImport packageImport);
    }
}
