using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.FileTypeSettings.Models;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    /// <summary>
    /// Reads template settings. Both requests go to fixed paths with no path or query values.
    /// </summary>
    public class FileTypeTemplatesService : ClientBase, IFileTypeTemplatesService
    {
    	public Task<FileTypeSettingsJsonResponse> GetTemplateDefaultSettingsAsync(string templateFileTypeDefinitionId)
		{
			return GetTemplateDefaultSettingsAsync(templateFileTypeDefinitionId, CancellationToken.None);
		}

    	/// <summary>
    	/// The path is fixed. No part of the request depends on templateFileTypeDefinitionId.
    	/// </summary>
    	public async Task<FileTypeSettingsJsonResponse> GetTemplateDefaultSettingsAsync(string templateFileTypeDefinitionId, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/templates/settings/json/default";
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
