/*
 * Remote store access: it downloads a named plug-in from a download URL into a DownloadResponse,
 * lists the plug-ins at a repository URL, and fetches the category list, all asynchronously.
 */
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IRepositoryConnecter
    {
        Task<DownloadResponse> DownloadPluginFromAppStoreAsync(string pluginName, string downloadUrl);

        Task<IEnumerable<Plugin>> GetPluginsFromRepositoryAsync(string repositoryUrl);

        Task<List<CategoryDetails>> GetCategoriesAsync();
    }
}
