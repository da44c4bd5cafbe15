/*
 * Downloads projects each paired with an operation, and separately checks whether any of the given
 * projects is downloadable for an operation.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ICloudProjectsDownloader
    {
        void DownloadCloudProjects(Dictionary<IProject, IProjectOperation> projects);

        bool HasDownloadableProjects(IProject[] projects, IProjectOperation operation);
    }
}
