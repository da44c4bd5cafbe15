/*
 * Asynchronous calls to a plugin repository: download a named plugin from a URL, list the plugins
 * at a repository URL, and fetch the categories.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Response;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IRepositoryConnecter
    {
        Task<DownloadResponse> DownloadPluginFromAppStoreAsync(string pluginName, string downloadUrl);

        Task<IEnumerable<Plugin>> GetPluginsFromRepositoryAsync(string repositoryUrl);

        Task<List<CategoryDetails>> GetCategoriesAsync();
    }
}
