/*
 * Declares the project file operations a caller can run against the projects service, each
 * returning a task of a response model. Every operation comes as a pair of overloads, one without
 * and one with a CancellationToken. Every operation takes a project id, and files are then picked
 * by id or by filter values.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Projects.Models;
using Garletor.ApiClientSdk.Projects.QueryParameters;

namespace Garletor.ApiClientSdk.Projects
{
    /// <summary>
    /// Interface for the project files service.
    /// </summary>
    public interface IFilesService
    {
        Task<FileResponse> GetSourceFileAsync(string projectId, string sourceFileId, bool? showPermissions);

        Task<FileResponse> GetSourceFileAsync(string projectId, string sourceFileId, bool? showPermissions, CancellationToken cancellationToken);

        /// <summary>
        /// The request body comes before the project id here, while every other method takes the
        /// project id first.
        /// </summary>
        Task<FileResponse> AddSourceFileAsync(FileRequest body, string projectId);

        Task<FileResponse> AddSourceFileAsync(FileRequest body, string projectId, CancellationToken cancellationToken);

        Task<FilesResponse> ListSourceFilesAsync(string projectId, bool? showPermissions);

        Task<FilesResponse> ListSourceFilesAsync(string projectId, bool? showPermissions, CancellationToken cancellationToken);

        Task<FileDetailsResponse> FindFileDetailsResponsesAsync(string projectId, string fileId);

        Task<FileDetailsResponse> FindFileDetailsResponsesAsync(string projectId, string fileId, CancellationToken cancellationToken);

        /// <summary>
        /// sourceFileId and languageDirectionId each take several ids, while targetFileId takes
        /// one. page and pageSize are nullable, so paging can be left unset.
        /// </summary>
        Task<TargetFilesResponse> GetProjectTargetFiles(string projectId, bool? showAnalysisStatistics, IEnumerable<string> sourceFileId, IEnumerable<string> languageDirectionId, int? page, int? pageSize, string targetFileId, bool? showPermissions);

        Task<TargetFilesResponse> GetProjectTargetFiles(string projectId, bool? showAnalysisStatistics, IEnumerable<string> sourceFileId, IEnumerable<string> languageDirectionId, int? page, int? pageSize, string targetFileId, bool? showPermissions, CancellationToken cancellationToken);

        /// <summary>
        /// Project files and reference files are fetched by separate methods that take the same
        /// ProjectFilesParameters type.
        /// </summary>
        Task<ProjectFilesResponse> RetrieveProjectFilesAsync(string projectId, ProjectFilesParameters projectFilesParameters);

        Task<ProjectFilesResponse> RetrieveProjectFilesAsync(string projectId, ProjectFilesParameters projectFilesParameters, CancellationToken cancellationToken);

        Task<ProjectFilesResponse> RetrieveProjectReferenceFilesAsync(string projectId, ProjectFilesParameters projectFilesParameters);

        Task<ProjectFilesResponse> RetrieveProjectReferenceFilesAsync(string projectId, ProjectFilesParameters projectFilesParameters, CancellationToken cancellationToken);

        Task<FileDetailsResponse> GetFileDetailsAsync(string projectId, string fileId);

        Task<FileDetailsResponse> GetFileDetailsAsync(string projectId, string fileId, CancellationToken cancellationToken);
    }
}
