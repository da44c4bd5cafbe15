using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.ProjectSettings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.TranslationStudio.Common
{
    /// <summary>
    /// Reads the per-file metadata settings that a project keeps for one of its files.
    /// </summary>
    public class FilesMetadataHelper
    {
        /// <summary>
        /// Returns the FileMetadataItem in the specified project for the specified project file.
        /// </summary>
        /// <param name="projectsProvider">Provider</param>
        /// <param name="projectId">Project ID</param>
        /// <param name="projectFileId">Project file ID</param>
        public FileMetadataItem GetLocalFileSettings(IProjectsProvider projectsProvider, Guid projectId, Guid projectFileId)
        {
            // Loads the project by id, then uses the same lookup as the IProject overload.
            var project = projectsProvider.GetProject(projectId);
            return GetLocalFileSettings(project, projectFileId);
        }

        /// <summary>
        /// Returns the FileMetadataItem in the specified project for the specified project file.
        /// </summary>
        /// <param name="project">Project</param>
        /// <param name="projectFileId">Project file ID</param>
        public FileMetadataItem GetLocalFileSettings(IProject project, Guid projectFileId)
        {
            // A new settings manager is built on every call, so nothing is cached between lookups.
            var fileMetadataSettingsManager = new FilesMetadataSettingsManager(project);
            return fileMetadataSettingsManager.GetFileMetadata(projectFileId);
        }
    }
}
