/*
 * Declares a project template store that also serves as a project configuration repository. It
 * loads a template file into a list item and refreshes itself from a project, from cascade items
 * or from termbase paths. It can then save to a path or take a new GUID.
 */
using Garletor.ProjectApi.Implementation.Xml;
using System;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface IProjectTemplateRepository : IProjectConfigurationRepository
    {
        bool IsInitialized { get; }
        Guid ProjectTemplateGuid { get; }
        ProjectTemplateListItem Load(string projectTemplateFilePath, string localDataFolder);
        /// <summary>
        /// This longer Load overload also takes a description, a settings bundle GUID, a user and a
        /// flag for using the default filter configuration.
        /// </summary>
        ProjectTemplateListItem Load(string projectTemplateFilePath, string localDataFolder, string description,
            Guid settingsBundleGuid, IUser user, bool useDefaultFilterConfiguration);
        void UpdateFromProject(IProject project, IProjectConfigurationRepository projectConfigurationRepository);
        void UpdateCascadeItems(IRelativePathManager projectPathManager);
        void UpdateTermbasePaths(IProject project);
        void Save(string projectTemplateFilePath);
        void AssignNewGuid();
        bool IsCloudTemplate(IProjectTemplate projectTemplate);
    }
}
