using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    /// <summary>
    /// Picks the factory of the details provider for a project (a server project's, else a local one's).
    /// </summary>
    public interface IProjectDetailsProviderFactoryStrategy
    {
        IProjectDetailsProviderFactory CreateProjectDetailsProviderFactory(IProject project);
    }
}
