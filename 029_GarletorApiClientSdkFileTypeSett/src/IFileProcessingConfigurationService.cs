/*
 * Declares the asynchronous calls for file processing configurations: listing, creating, cloning,
 * copying, reading, deleting and updating them, adding a setting to one, and refreshing one. It
 * also declares json-format variants of update, clone, copy and create-default. Each call except
 * CreateDefaultConfigurationAsync comes as a pair whose second form adds a CancellationToken. That
 * one call takes the token, an owner id and a location as optional parameters; the strings default
 * to null and the token to its default.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.FileTypeSettings.Models;
using Garletor.ApiClientSdk.FileTypeSettings.QueryParameters;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    /// <summary>
    /// File processing configurations of the file type settings service.
    /// </summary>
    public interface IFileProcessingConfigurationService
    {
        /// <summary>
        /// Filters come in one ConfigurationQueryParameters object rather than as separate
        /// arguments.
        /// </summary>
        Task<FileProcessingConfigurationsListResponse> GetAllConfigurationsAsync(ConfigurationQueryParameters configurationQueryParameters);

        Task<FileProcessingConfigurationsListResponse> GetAllConfigurationsAsync(ConfigurationQueryParameters configurationQueryParameters, CancellationToken cancellationToken);

        /// <summary>
        /// The create, clone, copy and create-default calls return a plain string, whereas
        /// CopyJsonConfigurationAsync returns an OwnerRequest.
        /// </summary>
        Task<string> CreateConfigurationAsync(FileProcessingConfigurationInput body, string formatType);

        Task<string> CreateConfigurationAsync(FileProcessingConfigurationInput body, string formatType, CancellationToken cancellationToken);

        Task<string> CloneConfigurationAsync(string configurationId);

        Task<string> CloneConfigurationAsync(string configurationId, CancellationToken cancellationToken);

        Task<string> CopyConfigurationAsync(string configurationId);

        Task<string> CopyConfigurationAsync(string configurationId, CancellationToken cancellationToken);

        Task<string> CreateDefaultConfigurationAsync(string ownerId = default(string),string location = default(string),CancellationToken cancellationToken=default(CancellationToken));

        /// <summary>
        /// Lookup by id also takes location, includeSublocation (a string, not a bool) and
        /// formatType.
        /// </summary>
        Task<FileProcessingConfiguration> GetConfigurationByIdAsync(string configurationId, string location, string includeSublocation, string formatType);

        Task<FileProcessingConfiguration> GetConfigurationByIdAsync(string configurationId, string location, string includeSublocation, string formatType, CancellationToken cancellationToken);

        /// <summary>
        /// Delete returns a FileProcessingConfiguration rather than a GenericResponse.
        /// </summary>
        Task<FileProcessingConfiguration> DeleteConfigurationByIdAsync(string configurationId);

        Task<FileProcessingConfiguration> DeleteConfigurationByIdAsync(string configurationId, CancellationToken cancellationToken);

        Task<GenericResponse> UpdateConfigurationById(FileProcessingConfigurationInput body, string configurationId, string formatType);

        Task<GenericResponse> UpdateConfigurationById(FileProcessingConfigurationInput body, string configurationId, string formatType, CancellationToken cancellationToken);

        Task<string> CreateSettingInConfigurationById(FileTypeSettingsInput body, string configurationId, string formatType);

        Task<string> CreateSettingInConfigurationById(FileTypeSettingsInput body, string configurationId, string formatType, CancellationToken cancellationToken);

        Task<FileTypeSettingsResponses> RefreshConfigurationByIdAsync(string configurationId);

        Task<FileTypeSettingsResponses> RefreshConfigurationByIdAsync(string configurationId, CancellationToken cancellationToken);

        /// <summary>
        /// The json variants take no formatType argument.
        /// </summary>
        Task<GenericResponse> UpdateJsonConfigurationById(FileProcessingJsonConfigurationInput body, string configurationId);

        Task<GenericResponse> UpdateJsonConfigurationById(FileProcessingJsonConfigurationInput body, string configurationId, CancellationToken cancellationToken);

        Task<string> CloneJsonConfigurationAsync(string configurationId);

        Task<string> CloneJsonConfigurationAsync(string configurationId, CancellationToken cancellationToken);

        Task<OwnerRequest> CopyJsonConfigurationAsync(string configurationId);

        Task<OwnerRequest> CopyJsonConfigurationAsync(string configurationId, CancellationToken cancellationToken);

        Task<string> CreateDefaultJsonConfigurationAsync();

        Task<string> CreateDefaultJsonConfigurationAsync(CancellationToken cancellationToken);
    }
}
