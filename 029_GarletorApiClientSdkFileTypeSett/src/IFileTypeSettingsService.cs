using Garletor.ApiClientSdk.FileTypeSettings.Models;
using Garletor.ApiClientSdk.FileTypeSettings.QueryParameters;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    public interface IFileTypeSettingsService
    {
        /// <summary>
        /// This request returns a JSON document with the supported List of File 
        /// Format Settings to the consumer
        /// </summary>
        /// <param name="configurationQueryParameters">
        /// The optional query parameters, see documentation.
        /// </param>
        Task<ICollection<FileTypeSettingsResponse>> GetAllSettingsFromConfigurationAsync(
            string configurationId, 
            ConfigurationQueryParameters configurationQueryParameters);

        /// <summary>
        /// This request returns a JSON document with the supported List of File 
        /// Format Settings to the consumer
        /// </summary>
        /// <param name="configurationQueryParameters">
        /// The optional query parameters, see documentation.
        /// </param>
        Task<ICollection<FileTypeSettingsResponse>> GetAllSettingsFromConfigurationAsync(
            string configurationId,
            ConfigurationQueryParameters configurationQueryParameters,
            CancellationToken cancellationToken);

        /// <summary>
        /// This request allows the consumer to create a new File Format Settings in 
        /// the UserFiles customer area
        /// </summary>
        /// <param name="formatType">url parameter for format-specific interfaces</param>
        Task<string> CreateSettingInConfigurationAsync(
            FileTypeSettingsInput body,
            string configurationId,
            string formatType);

        /// <summary>
        /// This request allows the consumer to create a new File Format Settings in 
        /// the UserFiles customer area
        /// </summary>
        /// <param name="formatType">url parameter for format-specific interfaces</param>
        Task<string> CreateSettingInConfigurationAsync(
            FileTypeSettingsInput body,
            string configurationId,
            string formatType,
            CancellationToken cancellationToken);

        /// <summary>
        /// This request returns a JSON document with the specific File Format Settings 
        /// to the consumer
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        /// <param name="formatType">url parameter for format-specific interfaces</param>
        Task<FileTypeSettingsResponse> GetSettingFromConfigurationByIdAsync(
            string configurationId,
            string settingsId,
            string location,
            string includeSublocation,
            string formatType);

        /// <summary>
        /// This request returns a JSON document with the specific File Format Settings 
        /// to the consumer
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        /// <param name="formatType">url parameter for format-specific interfaces</param>
        Task<FileTypeSettingsResponse> GetSettingFromConfigurationByIdAsync(
            string configurationId,
            string settingsId,
            string location,
            string includeSublocation,
            string formatType,
            CancellationToken cancellationToken);

        /// <summary>
        /// This request allows the consumer to update binary data as well as JSON 
        /// Format Settings of an existing default template file in the UserFiles 
        /// customer area
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        /// <param name="formatType">url parameter for format-specific interfaces</param>
        Task<GenericResponse> UpdateSettingByIdAsync(
            FileTypeSettingsInput body,
            string configurationId,
            string settingsId,
            string formatType);

        /// <summary>
        /// This request allows the consumer to update binary data as well as JSON 
        /// Format Settings of an existing default template file in the UserFiles 
        /// customer area
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        /// <param name="formatType">url parameter for format-specific interfaces</param>
        Task<GenericResponse> UpdateSettingByIdAsync(
            FileTypeSettingsInput body,
            string configurationId,
            string settingsId,
            string formatType,
            CancellationToken cancellationToken);

        /// <summary>
        /// This request allows the consumer to delete an existing Configuration 
        /// from the UserFiles customer area
        /// </summary>
        /// <param name="configurationId">required the id of the User File Configuration that is to be deleted</param>
        Task<GenericResponse> DeleteSettingsByIdAsync(string configurationId, string settingsId);

        /// <summary>
        /// This request allows the consumer to delete an existing Configuration 
        /// from the UserFiles customer area
        /// </summary>
        /// <param name="configurationId">required the id of the User File Configuration that is to be deleted</param>
        Task<GenericResponse> DeleteSettingsByIdAsync(string configurationId, string settingsId, CancellationToken cancellationToken);

        /// <summary>
        /// Returns details of FileTypeDefinition with settings by id
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        /// <param name="formatType">url parameter for format-specific interfaces</param>
        /// <param name="expand">
        /// if the consumer choose to expand the additional resources that will be included in the response document
        /// Multiple expand values can be passed (comma separated list)
        /// </param>
        Task<FileTypeSettingsResponse> GetSettingsByIdAsync(
            string settingsId,
            string location,
            string includeSublocation,
            string formatType,
            string expand);

        /// <summary>
        /// Returns details of FileTypeDefinition with settings by id
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        /// <param name="formatType">url parameter for format-specific interfaces</param>
        /// <param name="expand">
        /// if the consumer choose to expand the additional resources that will be included in the response document
        /// Multiple expand values can be passed (comma separated list)
        /// </param>
        Task<FileTypeSettingsResponse> GetSettingsByIdAsync(
            string settingsId,
            string location,
            string includeSublocation,
            string formatType,
            string expand,
            CancellationToken cancellationToken);

        /// <summary>
        /// This request returns a JSON document with the specific File Format Settings 
        /// to the consumer
        /// </summary>
        Task<string> ExportSettingByIdAsync(string settingsId);

        /// <summary>
        /// This request returns a JSON document with the specific File Format Settings 
        /// to the consumer
        /// </summary>
        Task<string> ExportSettingByIdAsync(string settingsId, CancellationToken cancellationToken);

        /// <summary>
        /// This request allows the consumer to import a File Format Settings into the given configuration
        /// </summary>
        /// <param name="configurationId">required the id of the User File Configuration</param>
        Task<GenericResponse> ImportSettingAsync(
            string configurationId,
            string settingsId);

        /// <summary>
        /// This request allows the consumer to import a File Format Settings into the given configuration
        /// </summary>
        /// <param name="configurationId">required the id of the User File Configuration</param>
        Task<GenericResponse> ImportSettingAsync(
            string configurationId,
            string settingsId,
            CancellationToken cancellationToken);


        /// <summary>
        /// This request returns a JSON document with the supported List of File 
        /// Format Settings to the consumer
        /// </summary>
        /// <param name="configurationQueryParameters">
        /// The optional query parameters, see documentation.
        /// </param>
        Task<ICollection<FileTypeSettingsJsonResponse>> GetAllJsonSettingsFromConfigurationAsync(
            string configurationId,
            ConfigurationQueryParameters configurationQueryParameters);

        /// <summary>
        /// This request returns a JSON document with the supported List of File 
        /// Format Settings to the consumer
        /// </summary>
        /// <param name="configurationQueryParameters">
        /// The optional query parameters, see documentation.
        /// </param>
        Task<ICollection<FileTypeSettingsJsonResponse>> GetAllJsonSettingsFromConfigurationAsync(
            string configurationId,
            ConfigurationQueryParameters configurationQueryParameters,
            CancellationToken cancellationToken);

        /// <summary>
        /// This request allows the consumer to create a new File Format Settings in 
        /// the UserFiles customer area
        /// </summary>
        Task<FileTypeSettingInConfigurationResponse> CreateSettingJsonInConfigurationAsync(
            FileTypeSettingsJsonCreateSettingInput body,
            string configurationId);

        /// <summary>
        /// This request allows the consumer to create a new File Format Settings in 
        /// the UserFiles customer area
        /// </summary>
        Task<FileTypeSettingInConfigurationResponse> CreateSettingJsonInConfigurationAsync(
            FileTypeSettingsJsonCreateSettingInput body,
            string configurationId,
            CancellationToken cancellationToken);

        /// <summary>
        /// This request allows the consumer to update JSON Format Settings
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        Task<GenericResponse> UpdateJsonSettingsById(
            FileTypeSettingsJsonInput body,
            string settingsId);

        /// <summary>
        /// This request allows the consumer to update binary data as well as JSON 
        /// Format Settings of an existing default template file in the UserFiles 
        /// customer area
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        Task<GenericResponse> UpdateJsonConfigurationById(
            FileTypeSettingsJsonInput body,
            string settingsId,
            CancellationToken cancellationToken);

        /// <summary>
        /// This request returns a JSON document with the specific File Format Settings 
        /// to the consumer
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        /// <param name="expand">
        /// if the consumer choose to expand the additional resources that will be included in the response document
        /// Multiple expand values can be passed (comma separated list)
        /// </param>
        Task<FileTypeSettingsResponse> GetJsonSettingsByIdAsync(
            string settingsId,
            string expand);

        /// <summary>
        /// This request returns a JSON document with the specific File Format Settings 
        /// to the consumer
        /// </summary>
        /// <param name="settingsId">required the id of the File Type Definition Settings that is to be retrieved</param>
        /// <param name="expand">
        /// if the consumer choose to expand the additional resources that will be included in the response document
        /// Multiple expand values can be passed (comma separated list)
        /// </param>
        Task<FileTypeSettingsResponse> GetJsonSettingsByIdAsync(
            string settingsId,
            string expand,
            CancellationToken cancellationToken);
    }
}
