using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.FileTypeSettings.Models;
using Garletor.ApiClientSdk.FileTypeSettings.QueryParameters;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    /// <summary>
    /// Every method here sends one request, reads the whole body as a string inside the using block
    /// and hands it to JsonConvertHelper; each overload without a token forwards
    /// CancellationToken.None.
    /// </summary>
    public class FileProcessingConfigurationService : ClientBase, IFileProcessingConfigurationService
    {
		/**
* @param {ConfigurationQueryParameters} configurationQueryParameters The object of query parameters.
* @returns {Task<FileProcessingConfigurationsListResponse>} A task that represents the asynchronous operation.
*/
		public Task<FileProcessingConfigurationsListResponse> GetAllConfigurationsAsync(ConfigurationQueryParameters configurationQueryParameters) {
			return GetAllConfigurationsAsync(configurationQueryParameters, CancellationToken.None);
		}
		/// <param name="configurationQueryParameters">The object of query parameters.</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<FileProcessingConfigurationsListResponse> GetAllConfigurationsAsync(ConfigurationQueryParameters configurationQueryParameters, CancellationToken cancellationToken) {
			// The caller's parameter object supplies the query string through UrlParamMapping, so
			// a null configurationQueryParameters throws here before any request is sent.
			var path =UrlBuilder.BuildWithParameters("/api/fts-service/v2/configurations", configurationQueryParameters.UrlParamMapping);
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FileProcessingConfigurationsListResponse>(responseContent);
			}
		}
		/**
* Add new user configuration settings
*
* @body Configuration value to add (required)
* @formatType Optional parameter that determines the type of response you receive. Possible values: formatType=simple, formatType=json (default). (optional)
* @returns {Task<string>} A task that represents the asynchronous operation.
*/
		public Task<string> CreateConfigurationAsync(FileProcessingConfigurationInput body, string formatType) {
			return CreateConfigurationAsync(body, formatType, CancellationToken.None);
		}
		/// <summary>
		/// Add new user configuration settings
		/// </summary>
		/// <param name="body">Configuration value to add (required)</param>
		/// <param name="formatType">Optional parameter that determines the type of response you receive. Possible values: formatType=simple, formatType=json (default). (optional)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<string> CreateConfigurationAsync(FileProcessingConfigurationInput body, string formatType, CancellationToken cancellationToken) {
			// formatType is accepted but never placed in the URL or body, so passing it has no
			// effect on this request.
			var path = "/api/fts-service/configurations";
			// The body is handed to the client as an object and the client decides how it is
			// written to the request.
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, body,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}
		/**
* Clone a user configuration settings
*
* @configurationId The unique id of configuration (required)
* @returns {Task<string>} A task that represents the asynchronous operation.
*/
		public Task<string> CloneConfigurationAsync(string configurationId) {
			return CloneConfigurationAsync(configurationId, CancellationToken.None);
		}
		/// <summary>
		/// Clone a user configuration settings
		/// </summary>
		/// <param name="configurationId">The unique id of configuration (required)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<string> CloneConfigurationAsync(string configurationId, CancellationToken cancellationToken) {
			// configurationId is placed into the path as given, with no escaping, so an id holding
			// a slash or question mark changes which route is called.
			var path = $"/api/fts-service/configurations/{configurationId}/clone";
			// Cloning uses POST with no body; the new copy's details come only from the response
			// text.
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}
		/**
* Copy a configuration setting to the users' default location
*
* @configurationId The unique id of configuration (required)
* @returns {Task<string>} A task that represents the asynchronous operation.
*/
		public Task<string> CopyConfigurationAsync(string configurationId) {
			return CopyConfigurationAsync(configurationId, CancellationToken.None);
		}
		/// <summary>
		/// Copy a configuration setting to the users' default location
		/// </summary>
		/// <param name="configurationId">The unique id of configuration (required)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<string> CopyConfigurationAsync(string configurationId, CancellationToken cancellationToken) {
			// Copy and clone differ only in the last path segment; mixing them up still sends a
			// valid request to the other action.
			var path = $"/api/fts-service/configurations/{configurationId}/copy";
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}
		/// <summary>
		/// Creates default file processing configuration for the owner of the token
		/// </summary>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<string> CreateDefaultConfigurationAsync(string ownerId = default(string),string location = default(string),CancellationToken cancellationToken=default(CancellationToken)) {
			var path = "/api/fts-service/configurations/default";
			// Both values are passed even when left at their defaults of null, so what happens to
			// null entries depends on UrlBuilder.
			var queryParameters = new Dictionary<string, object> {
				{"ownerId", ownerId},
				{"location", location},
			};
			// The query string has to be added before the request is sent, because path is what
			// the client receives.
			path = UrlBuilder.BuildWithParameters(path, queryParameters);
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}
		/**
* Get file processing configuration based on the ID
*
* @configurationId Unique ID of a configuration settings (required)
* @location Overwrite the owner id (optional)
* @includeSublocation Returned field: inlcudeSublocation (optional)
* @formatType Optional parameter that determines the type of response you receive. Possible values: formatType=simple, formatType=json (default). (optional)
* @returns {Task<FileProcessingConfiguration>} A task that represents the asynchronous operation.
*/
		public Task<FileProcessingConfiguration> GetConfigurationByIdAsync(string configurationId, string location, string includeSublocation, string formatType) {
			return GetConfigurationByIdAsync(configurationId, location, includeSublocation, formatType, CancellationToken.None);
		}
		/// <summary>
		/// Get file processing configuration based on the ID
		/// </summary>
		/// <param name="configurationId">Unique ID of a configuration settings (required)</param>
		/// <param name="location">Overwrite the owner id (optional)</param>
		/// <param name="includeSublocation">Returned field: inlcudeSublocation (optional)</param>
		/// <param name="formatType">Optional parameter that determines the type of response you receive. Possible values: formatType=simple, formatType=json (default). (optional)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<FileProcessingConfiguration> GetConfigurationByIdAsync(string configurationId, string location, string includeSublocation, string formatType, CancellationToken cancellationToken) {
			var path = $"/api/fts-service/configurations/{configurationId}";
			// All three optional values go into the query, and null ones are handled by UrlBuilder
			// in the same way as above.
			var queryParameters = new Dictionary<string, object> {
				{"location", location},
				{"includeSublocation", includeSublocation},
				{"formatType", formatType},
			};
			path = UrlBuilder.BuildWithParameters(path, queryParameters);
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				// When the id is unknown or the body holds an error, the result depends on how the
				// helper deals with JSON that does not fit the type.
				return JsonConvertHelper.TryDeserializeObject<FileProcessingConfiguration>(responseContent);
			}
		}
		/**
* Delete a user configurations
*
* @configurationId a unique identifier for the configuration (required)
* @returns {Task<FileProcessingConfiguration>} A task that represents the asynchronous operation.
*/
		public Task<FileProcessingConfiguration> DeleteConfigurationByIdAsync(string configurationId) {
			return DeleteConfigurationByIdAsync(configurationId, CancellationToken.None);
		}
		/// <summary>
		/// Delete a user configurations
		/// </summary>
		/// <param name="configurationId">a unique identifier for the configuration (required)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<FileProcessingConfiguration> DeleteConfigurationByIdAsync(string configurationId, CancellationToken cancellationToken) {
			var path = $"/api/fts-service/configurations/{configurationId}";
			// A DELETE answer is read as a FileProcessingConfiguration, so an empty body gives
			// whatever the helper returns for empty input.
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Delete, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FileProcessingConfiguration>(responseContent);
			}
		}
		/**
* Updates a user configurations
*
* @body Setting value to update (required)
* @configurationId Unique ID of a configuration settings (required)
* @formatType Optional parameter that determines the type of response you receive. Possible values: formatType=simple, formatType=json (default). (optional)
* @returns {Task<GenericResponse>} A task that represents the asynchronous operation.
*/
		public Task<GenericResponse> UpdateConfigurationById(FileProcessingConfigurationInput body, string configurationId, string formatType) {
			return UpdateConfigurationById(body, configurationId, formatType, CancellationToken.None);
		}
		/// <summary>
		/// Updates a user configurations
		/// </summary>
		/// <param name="body">Setting value to update (required)</param>
		/// <param name="configurationId">Unique ID of a configuration settings (required)</param>
		/// <param name="formatType">Optional parameter that determines the type of response you receive. Possible values: formatType=simple, formatType=json (default). (optional)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<GenericResponse> UpdateConfigurationById(FileProcessingConfigurationInput body, string configurationId, string formatType, CancellationToken cancellationToken) {
			var path = $"/api/fts-service/configurations/{configurationId}";
			// Here formatType does reach the server as a query value, unlike in
			// CreateConfigurationAsync.
			var queryParameters = new Dictionary<string, object> {
				{"formatType", formatType},
			};
			path = UrlBuilder.BuildWithParameters(path, queryParameters);
			// PUT sends the full input body to the configuration's base route, which is the same
			// route used by the get and delete methods.
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Put, body,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<GenericResponse>(responseContent);
			}
		}
		/**
* Create File Type setting in a configuration
*
* @body Settings value to add (required)
* @configurationId  (required)
* @formatType Optional parameter that determines the type of response you receive. Possible values: formatType=simple, formatType=json (default). (optional)
* @returns {Task<string>} A task that represents the asynchronous operation.
*/
		public Task<string> CreateSettingInConfigurationById(FileTypeSettingsInput body, string configurationId, string formatType) {
			return CreateSettingInConfigurationById(body, configurationId, formatType, CancellationToken.None);
		}
		/// <summary>
		/// Create File Type setting in a configuration
		/// </summary>
		/// <param name="body">Settings value to add (required)</param>
		/// <param name="configurationId"> (required)</param>
		/// <param name="formatType">Optional parameter that determines the type of response you receive. Possible values: formatType=simple, formatType=json (default). (optional)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<string> CreateSettingInConfigurationById(FileTypeSettingsInput body, string configurationId, string formatType, CancellationToken cancellationToken) {
			// Settings are created under a configuration, so configurationId must name an existing
			// configuration for the route to resolve.
			var path = $"/api/fts-service/configurations/{configurationId}/settings";
			var queryParameters = new Dictionary<string, object> {
				{"formatType", formatType},
			};
			path = UrlBuilder.BuildWithParameters(path, queryParameters);
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, body,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}
		/**
* Update settings in existing configuration
*
* @configurationId Unique ID of a configuration settings (required)
* @returns {Task<FileTypeSettingsResponses>} A task that represents the asynchronous operation.
*/
		public Task<FileTypeSettingsResponses> RefreshConfigurationByIdAsync(string configurationId) {
			return RefreshConfigurationByIdAsync(configurationId, CancellationToken.None);
		}
		/// <summary>
		/// Update settings in existing configuration
		/// </summary>
		/// <param name="configurationId">Unique ID of a configuration settings (required)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<FileTypeSettingsResponses> RefreshConfigurationByIdAsync(string configurationId, CancellationToken cancellationToken) {
			var path = $"/api/fts-service/configurations/{configurationId}/refresh";
			// Refresh uses GET with no body, even though the summary describes it as updating
			// settings.
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FileTypeSettingsResponses>(responseContent);
			}
		}
		/**
* Set all or multiple settings of a configuration
*
* @body Setting value to update (required)
* @configurationId Unique ID of a configuration settings (required)
* @returns {Task<GenericResponse>} A task that represents the asynchronous operation.
*/
		public Task<GenericResponse> UpdateJsonConfigurationById(FileProcessingJsonConfigurationInput body, string configurationId) {
			return UpdateJsonConfigurationById(body, configurationId, CancellationToken.None);
		}
		/// <summary>
		/// Set all or multiple settings of a configuration
		/// </summary>
		/// <param name="body">Setting value to update (required)</param>
		/// <param name="configurationId">Unique ID of a configuration settings (required)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<GenericResponse> UpdateJsonConfigurationById(FileProcessingJsonConfigurationInput body, string configurationId, CancellationToken cancellationToken) {
			var path = $"/api/fts-service/configurations/{configurationId}/json";
			// The /json routes take FileProcessingJsonConfigurationInput rather than
			// FileProcessingConfigurationInput, so the two body types cannot be used in place of
			// each other.
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Put, body,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<GenericResponse>(responseContent);
			}
		}
		/**
* Clone a user configuration settings
*
* @configurationId The unique id of configuration (required)
* @returns {Task<string>} A task that represents the asynchronous operation.
*/
		public Task<string> CloneJsonConfigurationAsync(string configurationId) {
			return CloneJsonConfigurationAsync(configurationId, CancellationToken.None);
		}
		/// <summary>
		/// Clone a user configuration settings
		/// </summary>
		/// <param name="configurationId">The unique id of configuration (required)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<string> CloneJsonConfigurationAsync(string configurationId, CancellationToken cancellationToken) {
			var path = $"/api/fts-service/configurations/{configurationId}/json/clone";
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}
		/**
* Copy a configuration setting to the users' default location
*
* @configurationId The unique id of configuration (required)
* @returns {Task<OwnerRequest>} A task that represents the asynchronous operation.
*/
		public Task<OwnerRequest> CopyJsonConfigurationAsync(string configurationId) {
			return CopyJsonConfigurationAsync(configurationId, CancellationToken.None);
		}
		/// <summary>
		/// Copy a configuration setting to the users' default location
		/// </summary>
		/// <param name="configurationId">The unique id of configuration (required)</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<OwnerRequest> CopyJsonConfigurationAsync(string configurationId, CancellationToken cancellationToken) {
			var path = $"/api/fts-service/configurations/{configurationId}/json/copy";
			// Unlike CopyConfigurationAsync, the result is read as an OwnerRequest rather than a
			// string.
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<OwnerRequest>(responseContent);
			}
		}
		/// <summary>
		/// Creates default file processing configuration for the owner of the token
		/// </summary>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public Task<string> CreateDefaultJsonConfigurationAsync() {
			return CreateDefaultJsonConfigurationAsync(CancellationToken.None);
		}
		/// <summary>
		/// Creates default file processing configuration for the owner of the token
		/// </summary>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<string> CreateDefaultJsonConfigurationAsync(CancellationToken cancellationToken) {
			// This route takes no owner or location query, so the server works out the owner from
			// the caller's token.
			var path = "/api/fts-service/configurations/json/default";
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}
	}
}
