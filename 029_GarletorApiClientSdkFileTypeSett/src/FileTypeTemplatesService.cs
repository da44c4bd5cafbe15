using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.FileTypeSettings.Models;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    /// <summary>
    /// Reads template settings. The default settings request names the template id in its path; the
    /// settings request goes to a fixed path with no path or query values.
    /// </summary>
    public class FileTypeTemplatesService : ClientBase, IFileTypeTemplatesService
    {
    	public Task<FileTypeSettingsJsonResponse> GetTemplateDefaultSettingsAsync(string templateFileTypeDefinitionId)
		{
			return GetTemplateDefaultSettingsAsync(templateFileTypeDefinitionId, CancellationToken.None);
		}

    	/// <summary>
    	/// The template id is the path segment after settings, as a setting id is for a configuration.
    	/// </summary>
    	public async Task<FileTypeSettingsJsonResponse> GetTemplateDefaultSettingsAsync(string templateFileTypeDefinitionId, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/templates/settings/{templateFileTypeDefinitionId}/json/default";
			// Query params
			// Body param
			object body = null;

			// GET with a null body, disposed after the response is read.
			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FileTypeSettingsJsonResponse>(responseContent);
			}
		}

    	public Task<FileTypeProfiles> GetTemplateSettingsAsync(string templateFileTypeDefinitionId)
		{
			return GetTemplateSettingsAsync(templateFileTypeDefinitionId, CancellationToken.None);
		}

    	/// <summary>
    	/// Returns every template profile from the /json path as a single FileTypeProfiles object.
    	/// </summary>
    	public async Task<FileTypeProfiles> GetTemplateSettingsAsync(string templateFileTypeDefinitionId, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/templates/settings/json";
			// Query params
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FileTypeProfiles>(responseContent);
			}
		}
    }
}
