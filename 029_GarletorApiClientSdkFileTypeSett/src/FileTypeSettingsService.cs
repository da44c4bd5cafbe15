/*
 * Wraps the fts-service file-type settings endpoints as async calls. Each operation comes as a
 * pair: an overload without a token forwards CancellationToken.None, and the cancellable one does
 * the work. That work runs in one order each time: build the path from the ids, add query values
 * through UrlBuilder.BuildWithParameters, send the request with RestClient.SendRequestAsync, read
 * the whole body as a string, and turn it into the return type with
 * JsonConvertHelper.TryDeserializeObject. The class declares no fields of its own, so calls share
 * nothing through it.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.FileTypeSettings.Models;
using Garletor.ApiClientSdk.FileTypeSettings.QueryParameters;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    /// <summary>
    /// Paths take two shapes. Configuration-scoped calls use
    /// /configurations/{configurationId}/settings/... and setting-only calls use
    /// /configurations/settings/{settingsId}/.... The ids are placed into the path as given.
    /// </summary>
    public class FileTypeSettingsService : ClientBase, IFileTypeSettingsService
    {
    	/// <summary>
    	/// Every token-less overload in this class follows this pattern. It passes
    	/// CancellationToken.None, so a call made through it cannot be cancelled.
    	/// </summary>
    	public Task<ICollection<FileTypeSettingsResponse>> GetAllSettingsFromConfigurationAsync(string configurationId, ConfigurationQueryParameters configurationQueryParameters)
		{
			return GetAllSettingsFromConfigurationAsync(configurationId, configurationQueryParameters, CancellationToken.None);
		}

    	/// <summary>
    	/// configurationQueryParameters must not be null, because its UrlParamMapping is read at
    	/// once; a null argument throws NullReferenceException before any request is sent. The
    	/// mapping is a new dictionary on each read and carries all eleven keys, including the bool
    	/// IncludeSubLocations even when it is left false.
    	/// </summary>
    	public async Task<ICollection<FileTypeSettingsResponse>> GetAllSettingsFromConfigurationAsync(string configurationId, ConfigurationQueryParameters configurationQueryParameters, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/{configurationId}/settings";
			// Query params
			urlPath = UrlBuilder.BuildWithParameters(urlPath, configurationQueryParameters.UrlParamMapping);
			// Body param
			object body = null;

			// The GET goes out with a null body. The using block disposes the response only after
			// its content string has been read, and ConfigureAwait(false) keeps the continuation
			// off the caller's synchronization context.
			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				// The body text is read as a collection of FileTypeSettingsResponse. How a body
				// that is not a JSON array is treated is left to JsonConvertHelper.
				return JsonConvertHelper.TryDeserializeObject<ICollection<FileTypeSettingsResponse>>(responseContent);
			}
		}

    	public Task<string> CreateSettingInConfigurationAsync(FileTypeSettingsInput body, string configurationId, string formatType)
		{
			return CreateSettingInConfigurationAsync(body, configurationId, formatType, CancellationToken.None);
		}

    	/// <summary>
    	/// The caller's body is the POST payload, while formatType travels as a query value. The
    	/// result is the response body deserialized as a string.
    	/// </summary>
    	public async Task<string> CreateSettingInConfigurationAsync(FileTypeSettingsInput body, string configurationId, string formatType, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/{configurationId}/settings";
			// Query params
			var queryParams = new Dictionary<string, object>
			{
				{"formatType", formatType},
			};
			// For configurationId "c1", the path is /api/fts-service/configurations/c1/settings
			// before this call adds formatType as its one query entry.
			urlPath = UrlBuilder.BuildWithParameters(urlPath, queryParams);
			// Body param

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				// The result is read as a JSON string, not as a model object, so the caller gets
				// only that string.
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}

    	public Task<FileTypeSettingsResponse> GetSettingFromConfigurationByIdAsync(string configurationId, string settingsId, string location, string includeSublocation, string formatType)
		{
			return GetSettingFromConfigurationByIdAsync(configurationId, settingsId, location, includeSublocation, formatType, CancellationToken.None);
		}

    	/// <summary>
    	/// The settingsId segment follows the configuration's settings path. location,
    	/// includeSublocation and formatType are query values, and includeSublocation is a string
    	/// here, unlike the bool in ConfigurationQueryParameters.
    	/// </summary>
    	public async Task<FileTypeSettingsResponse> GetSettingFromConfigurationByIdAsync(string configurationId, string settingsId, string location, string includeSublocation, string formatType, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/{configurationId}/settings/{settingsId}";
			// Query params
			var queryParams = new Dictionary<string, object>
			{
				{"location", location},
				{"includeSublocation", includeSublocation},
				{"formatType", formatType},
			};
			urlPath = UrlBuilder.BuildWithParameters(urlPath, queryParams);
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FileTypeSettingsResponse>(responseContent);
			}
		}

    	/// <summary>
    	/// This is the same pattern as the other overloads: it forwards CancellationToken.None.
    	/// </summary>
    	public Task<GenericResponse> UpdateSettingByIdAsync(FileTypeSettingsInput body, string configurationId, string settingsId, string formatType)
		{
			return UpdateSettingByIdAsync(body, configurationId, settingsId, formatType, CancellationToken.None);
		}

    	/// <summary>
    	/// This is a PUT to the same path that GetSettingFromConfigurationByIdAsync reads. The new
    	/// content comes from body, and formatType is the only query value.
    	/// </summary>
    	public async Task<GenericResponse> UpdateSettingByIdAsync(FileTypeSettingsInput body, string configurationId, string settingsId, string formatType, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/{configurationId}/settings/{settingsId}";
			// Query params
			var queryParams = new Dictionary<string, object>
			{
				{"formatType", formatType},
			};
			urlPath = UrlBuilder.BuildWithParameters(urlPath, queryParams);
			// Body param

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<GenericResponse>(responseContent);
			}
		}

    	public Task<GenericResponse> DeleteSettingsByIdAsync(string configurationId, string settingsId)
		{
			return DeleteSettingsByIdAsync(configurationId, settingsId, CancellationToken.None);
		}

    	/// <summary>
    	/// The DELETE carries no query values and a null body. Its reply is read as a
    	/// GenericResponse.
    	/// </summary>
    	public async Task<GenericResponse> DeleteSettingsByIdAsync(string configurationId, string settingsId, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/{configurationId}/settings/{settingsId}";
			// Query params
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Delete, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<GenericResponse>(responseContent);
			}
		}

    	public Task<FileTypeSettingsResponse> GetSettingsByIdAsync(string settingsId, string location, string includeSublocation, string formatType, string expand)
		{
			return GetSettingsByIdAsync(settingsId, location, includeSublocation, formatType, expand, CancellationToken.None);
		}

    	/// <summary>
    	/// The setting is addressed by settingsId alone, with no configuration id in the path. It
    	/// takes the same three query values as GetSettingFromConfigurationByIdAsync plus expand.
    	/// </summary>
    	public async Task<FileTypeSettingsResponse> GetSettingsByIdAsync(string settingsId, string location, string includeSublocation, string formatType, string expand, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/settings/{settingsId}";
			// Query params
			var queryParams = new Dictionary<string, object>
			{
				{"location", location},
				{"includeSublocation", includeSublocation},
				{"formatType", formatType},
				{"expand", expand},
			};
			urlPath = UrlBuilder.BuildWithParameters(urlPath, queryParams);
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FileTypeSettingsResponse>(responseContent);
			}
		}

    	public Task<string> ExportSettingByIdAsync(string settingsId)
		{
			return ExportSettingByIdAsync(settingsId, CancellationToken.None);
		}

    	/// <summary>
    	/// This GETs /configurations/settings/{settingsId}/export and returns the body deserialized
    	/// as a string.
    	/// </summary>
    	public async Task<string> ExportSettingByIdAsync(string settingsId, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/settings/{settingsId}/export";
			// Query params
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}

    	public Task<GenericResponse> ImportSettingAsync(string configurationId, string settingsId)
		{
			return ImportSettingAsync(configurationId, settingsId, CancellationToken.None);
		}

    	/// <summary>
    	/// This is a PUT with a null body to the configuration's settings/import path. The path
    	/// carries configurationId only.
    	/// </summary>
    	public async Task<GenericResponse> ImportSettingAsync(string configurationId, string settingsId, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/{configurationId}/settings/import";
			// Query params
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<GenericResponse>(responseContent);
			}
		}

    	public Task<ICollection<FileTypeSettingsJsonResponse>> GetAllJsonSettingsFromConfigurationAsync(string configurationId, ConfigurationQueryParameters configurationQueryParameters)
		{
			return GetAllJsonSettingsFromConfigurationAsync(configurationId, configurationQueryParameters, CancellationToken.None);
		}

    	/// <summary>
    	/// This follows the same flow as GetAllSettingsFromConfigurationAsync, with the same rule
    	/// that configurationQueryParameters must not be null. It reads /settings/json instead and
    	/// deserializes to FileTypeSettingsJsonResponse items.
    	/// </summary>
    	public async Task<ICollection<FileTypeSettingsJsonResponse>> GetAllJsonSettingsFromConfigurationAsync(string configurationId, ConfigurationQueryParameters configurationQueryParameters, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/{configurationId}/settings/json";
			// Query params
			urlPath = UrlBuilder.BuildWithParameters(urlPath, configurationQueryParameters.UrlParamMapping);
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<ICollection<FileTypeSettingsJsonResponse>>(responseContent);
			}
		}

    	public Task<FileTypeSettingInConfigurationResponse> CreateSettingJsonInConfigurationAsync(FileTypeSettingsJsonCreateSettingInput body, string configurationId)
		{
			return CreateSettingJsonInConfigurationAsync(body, configurationId, CancellationToken.None);
		}

    	/// <summary>
    	/// This POSTs body to the configuration's settings/json path with no query values. The
    	/// reply is read as FileTypeSettingInConfigurationResponse.
    	/// </summary>
    	public async Task<FileTypeSettingInConfigurationResponse> CreateSettingJsonInConfigurationAsync(FileTypeSettingsJsonCreateSettingInput body, string configurationId, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/{configurationId}/settings/json";
			// Query params
			// Body param

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FileTypeSettingInConfigurationResponse>(responseContent);
			}
		}

    	/// <summary>
    	/// This forwards to UpdateJsonConfigurationById, the cancellable method for this operation,
    	/// which has a different name.
    	/// </summary>
    	public Task<GenericResponse> UpdateJsonSettingsById(FileTypeSettingsJsonInput body, string settingsId)
		{
			return UpdateJsonConfigurationById(body, settingsId, CancellationToken.None);
		}

    	/// <summary>
    	/// This PUTs body to /configurations/settings/{settingsId}/json with no query values. The
    	/// reply is read as a GenericResponse.
    	/// </summary>
    	public async Task<GenericResponse> UpdateJsonConfigurationById(FileTypeSettingsJsonInput body, string settingsId, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/settings/{settingsId}/json";
			// Query params
			// Body param

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<GenericResponse>(responseContent);
			}
		}

    	public Task<FileTypeSettingsResponse> GetJsonSettingsByIdAsync(string settingsId, string expand)
		{
			return GetJsonSettingsByIdAsync(settingsId, expand, CancellationToken.None);
		}

    	/// <summary>
    	/// It GETs the same path as GetSettingsByIdAsync but sends only expand as a query value.
    	/// The result is the same FileTypeSettingsResponse type.
    	/// </summary>
    	public async Task<FileTypeSettingsResponse> GetJsonSettingsByIdAsync(string settingsId, string expand, CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/configurations/settings/{settingsId}";
			// Query params
			var queryParams = new Dictionary<string, object>
			{
				{"expand", expand},
			};
			urlPath = UrlBuilder.BuildWithParameters(urlPath, queryParams);
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FileTypeSettingsResponse>(responseContent);
			}
		}
    }
}
