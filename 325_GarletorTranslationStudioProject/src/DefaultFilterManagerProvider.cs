/*
 * Supplies the default filter manager by reading it, on each request, from the file type
 * configuration of the default project template.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement
{
    internal class DefaultFilterManagerProvider:Garletor.TranslationStudio.Api.Editor.IDefaultFilterManagerProvider
    {
        private IProjectManagementService _projectManagementService;

        public IFileTypeManager DefaultFilterManager
        {
            get
            {
                // The service is resolved from the plugin manager on first access and then cached,
                // but the template itself is read again on every access.
                if (_projectManagementService == null)
                {
                    _projectManagementService = Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<IProjectManagementService>();
                }
                return _projectManagementService.DefaultProjectTemplate.FileTypeConfiguration.FilterManager;
            }
        }
    }
}
