/*
 * Creates a project integrator bound to the given project management service.
 */
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ILanguageCloudProjectIntegratorBuilder
    {
        ILanguageCloudProjectIntegrator Build(IProjectManagementService projectManagementService);
    }
}
