using Garletor.ApiClientSdk.FileTypeSettings.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    /// <summary>
    /// Read-only access to template file type definitions, with each call offered with and without
    /// a CancellationToken. GetTemplateDefaultSettingsAsync returns a FileTypeSettingsJsonResponse,
    /// while GetTemplateSettingsAsync returns FileTypeProfiles for the same template id, so the two
    /// results are different models and cannot stand in for each other. Both take the template id
    /// as a plain string, and their summaries are identical, so the method name is the only guide
    /// to which result comes back.
    /// </summary>
    public interface IFileTypeTemplatesService
    {
        /// <summary>
        /// Returns details of the specified template FileTypeDefinition with extractions
        /// </summary>
        /// <param name="templateFileTypeDefinitionId">
        /// required the id of the File Type Definition Settings that is to be retrieved
        /// </param>
        Task<FileTypeSettingsJsonResponse> GetTemplateDefaultSettingsAsync(
            string templateFileTypeDefinitionId);

        /// <summary>
        /// Returns details of the specified template FileTypeDefinition with extractions
        /// </summary>
        /// <param name="templateFileTypeDefinitionId">
        /// required the id of the File Type Definition Settings that is to be retrieved
        /// </param>
        Task<FileTypeSettingsJsonResponse> GetTemplateDefaultSettingsAsync(
            string templateFileTypeDefinitionId,
            CancellationToken cancellationToken);

        /// <summary>
        /// Returns details of the specified template FileTypeDefinition with extractions
        /// </summary>
        /// <param name="templateFileTypeDefinitionId">
        /// required the id of the File Type Definition Settings that is to be retrieved
        /// </param>
        Task<FileTypeProfiles> GetTemplateSettingsAsync(
            string templateFileTypeDefinitionId);

        /// <summary>
        /// Returns details of the specified template FileTypeDefinition with extractions
        /// </summary>
        /// <param name="templateFileTypeDefinitionId">
        /// required the id of the File Type Definition Settings that is to be retrieved
        /// </param>
        Task<FileTypeProfiles> GetTemplateSettingsAsync(
            string templateFileTypeDefinitionId,
            CancellationToken cancellationToken);
    }
}
