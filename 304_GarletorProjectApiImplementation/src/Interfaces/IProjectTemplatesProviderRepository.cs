/*
 * Declares per-provider access to project templates: listing the templates of a given projects
 * provider, and adding or removing single templates.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface IProjectTemplatesProviderRepository
    {
        List<ProjectTemplate> GetProjectTemplates(ProjectsProvider projectsProvider);
        void AddProjectTemplate(ProjectTemplate projectTemplate);
        void RemoveProjectTemplate(ProjectTemplate projectTemplate);
    }
}
