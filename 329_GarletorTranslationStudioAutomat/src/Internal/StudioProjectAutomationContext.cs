/*
 * Supplies a project automation context for running inside the Studio desktop application, so
 * IsStandalone reports false. Credentials are built once, on the first request, from the
 * translation provider credential store of the active window's project management service, and the
 * same instance is returned on later calls. The projects provider is fetched from that service
 * again on every request.
 */
using System.Linq;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.ProjectAutomation.Settings;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

internal class StudioProjectAutomationContext : ProjectAutomationContext
{
    private ProjectCredentials _lazyProjectCredentials;

    public override ProjectCredentials GetProjectCredentials()
    {
        if (_lazyProjectCredentials is null)
        {
            // get the CredentialStore from Studio API (CredentialStore.TranslationProviderCredentialStore)
            var projectManagement = GetProjectManagementService();

            // use the credential store from Studio 
            _lazyProjectCredentials = new ProjectCredentials(projectManagement.Application.TranslationProviderCredentialStore);
        }

        return _lazyProjectCredentials;
    }

    /// <summary>
    /// Ignores projectCredentials and returns the provider held by the Studio project management
    /// service.
    /// </summary>
    public override Garletor.ProjectApi.IProjectsProvider GetProjectsProvider(ProjectCredentials projectCredentials)
    {
        var projectManagement = GetProjectManagementService();
        return projectManagement.ProjectsProvider;
    }

    public override bool IsStandalone() => false;

    /// <summary>
    /// Resolved through the active window on each call, so the result follows whichever window is
    /// active at that moment.
    /// </summary>
    private IProjectManagementService GetProjectManagementService()
    {
        return StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IProjectManagementService>();
    }
}
