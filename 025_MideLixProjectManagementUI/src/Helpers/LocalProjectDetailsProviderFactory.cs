using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Projects;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// The details provider of a local project: the general project and file details. A published project is left to
    /// the server's details provider (326's), whichever order the modules append their factories in; with none, the
    /// strategy falls back to this one.
    /// </summary>
    public class LocalProjectDetailsProviderFactory : IProjectDetailsProviderFactory
    {
        public IGeneralProjectDetailsProvider CreateProjectDetailsProvider()
        {
            return new GeneralProjectDetailsProvider();
        }

        public bool IsProjectSupported(IProject project)
        {
            return (project.ProjectType == ProjectType.Local || project.ProjectType == ProjectType.InPlace) && !project.IsPublished;
        }
    }
}
