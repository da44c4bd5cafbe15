using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Projects.Models;
using Garletor.ApiClientSdk.Projects.QueryParameters;

namespace Garletor.ApiClientSdk.Projects
{
    /// <summary>
    /// Each operation comes as a pair: an overload without a token that forwards
    /// CancellationToken.None, and a cancellable overload that builds the resource path, sends the
    /// request through RestClient and deserializes the response body. The response is disposed once
    /// its body has been read as a string.
    /// </summary>
    public class FilesService : ClientBase, IFilesService
    { 
        /// <summary>
        /// Gets a project source file.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="sourceFileId">File id.</param>
        /// <param name="showPermissions">Show the permissions.true: show the permissions.false: do not show the permissions.</param>
        /// <returns>FileResponse</returns>
        public Task<FileResponse> GetSourceFileAsync(string projectId, string sourceFileId, bool? showPermissions)
        {
            // Passing CancellationToken.None means this call can't be cancelled from outside; use
            // the other overload when the caller needs to cancel.
            return GetSourceFileAsync(projectId, sourceFileId, showPermissions, CancellationToken.None);
        }

        /// <summary>
        /// Gets a project source file.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="sourceFileId">File id.</param>
        /// <param name="showPermissions">Show the permissions.true: show the permissions.false: do not show the permissions.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>FileResponse</returns>
        public async Task<FileResponse> GetSourceFileAsync(string projectId, string sourceFileId, bool? showPermissions, CancellationToken cancellationToken)
        {
            // The ids are concatenated without escaping, so a null id yields an empty path segment
            // and an id containing '/' or '?' changes the path the request goes to.
            var resourcePath = "/projects/v3/projects/" + projectId + "/source-files/" + sourceFileId;
            // showPermissions is nullable; the dictionary holds null when the caller leaves it
            // unset, and the handling of null values is left to UrlBuilder.
            var urlQueryValues = new Dictionary<string, object>
            {
                {"showPermissions", showPermissions},
            };
            var url = UrlBuilder.BuildWithParameters(resourcePath, urlQueryValues);
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context, so a caller that blocks on the returned task from such a context does not
            // deadlock.
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                // The body is read in full as a string before deserializing, and this must happen
                // inside the using block, because the content can't be read after the response is
                // disposed.
                return JsonConvertHelper.TryDeserializeObject<FileResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Add a project source file.
        /// </summary>
        /// <param name="body">The body of the request. </param>
        /// <param name="projectId">The id of the project.</param>
        /// <returns>FileResponse</returns>
        public Task<FileResponse> AddSourceFileAsync(FileRequest body, string projectId)
        {
            return AddSourceFileAsync(body, projectId, CancellationToken.None);
        }

        /// <summary>
        /// Add a project source file.
        /// </summary>
        /// <param name="body">The body of the request. </param>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>FileResponse</returns>
        public async Task<FileResponse> AddSourceFileAsync(FileRequest body, string projectId, CancellationToken cancellationToken)
        {
            // Unlike the list path, this one ends with a slash, so a request here goes to
            // ".../source-files/" and not ".../source-files".
            var resourcePath = "/projects/v3/projects/" + projectId + "/source-files/";
            // The request object goes to RestClient as the body, and the URL has no query string;
            // how it is serialized is up to RestClient.
            using (var response = await RestClient.SendRequestAsync(resourcePath, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<FileResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// List project source files.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="showPermissions">Show the permissions.true: show the permissions.false: do not show the permissions.</param>
        /// <returns>FilesResponse</returns>
        public Task<FilesResponse> ListSourceFilesAsync(string projectId, bool? showPermissions)
        {
            return ListSourceFilesAsync(projectId, showPermissions, CancellationToken.None);
        }

        /// <summary>
        /// List project source files.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="showPermissions">Show the permissions.true: show the permissions.false: do not show the permissions.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>FilesResponse</returns>
        public async Task<FilesResponse> ListSourceFilesAsync(string projectId, bool? showPermissions, CancellationToken cancellationToken)
        {
            // No trailing slash here, unlike the path used when adding a source file.
            var resourcePath = "/projects/v3/projects/" + projectId + "/source-files";
            var urlQueryValues = new Dictionary<string, object>
            {
                {"showPermissions", showPermissions},
            };
            var url = UrlBuilder.BuildWithParameters(resourcePath, urlQueryValues);
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<FilesResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }       
        

        /// <summary>
        /// Get project file details.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="fileId">File id.</param>
        /// <returns>FileDetailsResponse</returns>
        public Task<FileDetailsResponse> FindFileDetailsResponsesAsync(string projectId, string fileId)
        {
            return FindFileDetailsResponsesAsync(projectId, fileId, CancellationToken.None);
        }

        /// <summary>
        /// Get project file details.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="fileId">File id.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>FileDetailsResponse</returns>
        public async Task<FileDetailsResponse> FindFileDetailsResponsesAsync(string projectId, string fileId, CancellationToken cancellationToken)
        {
            // The route and the response type are the same as in GetFileDetailsAsync, so both
            // methods send the same request.
            var resourcePath = "/projects/v3/projects/" + projectId + "/files/" + fileId;
            using (var response = await RestClient.SendRequestAsync(resourcePath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<FileDetailsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// List project target files.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="showAnalysisStatistics">Show analysis statistics. true: add analysis fields to the response, false: do not add analysis fields to the response.</param>
        /// <param name="sourceFileId">Source file id.</param>
        /// <param name="languageDirectionId">Language direction id.</param>
        /// <param name="page">Page number.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="targetFileId">Target file id.</param>
        /// <param name="showPermissions">Show the permissions.true: show the permissions.false: do not show the permissions.</param>
        /// <returns>TargetFilesResponse</returns>
        public Task<TargetFilesResponse> GetProjectTargetFiles(string projectId, bool? showAnalysisStatistics, IEnumerable<string> sourceFileId, IEnumerable<string> languageDirectionId, int? page, int? pageSize, string targetFileId, bool? showPermissions)
        {
            return GetProjectTargetFiles(projectId, showAnalysisStatistics, sourceFileId, languageDirectionId, page, pageSize, targetFileId, showPermissions, CancellationToken.None);
        }

        /// <summary>
        /// List project target files.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="showAnalysisStatistics">Show analysis statistics. true: add analysis fields to the response, false: do not add analysis fields to the response.</param>
        /// <param name="sourceFileId">Source file id.</param>
        /// <param name="languageDirectionId">Language direction id.</param>
        /// <param name="page">Page number.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="targetFileId">Target file id.</param>
        /// <param name="showPermissions">Show the permissions.true: show the permissions.false: do not show the permissions.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>TargetFilesResponse</returns>
        public async Task<TargetFilesResponse> GetProjectTargetFiles(string projectId, bool? showAnalysisStatistics, IEnumerable<string> sourceFileId, IEnumerable<string> languageDirectionId, int? page, int? pageSize, string targetFileId, bool? showPermissions, CancellationToken cancellationToken)
        {
            // Every filter is put into the query dictionary even when unset; the nullable values
            // stay null and are left to UrlBuilder.
            var resourcePath = "/projects/v3/projects/" + projectId + "/target-files";
            var urlQueryValues = new Dictionary<string, object>
            {
                {"showAnalysisStatistics", showAnalysisStatistics},
                {"sourceFileId", sourceFileId == null ? string.Empty : string.Join("&sourceFileId=", sourceFileId)},
                {"languageDirectionId", languageDirectionId == null ? string.Empty : string.Join("&languageDirectionId=", languageDirectionId)},
                {"page", page},
                {"pageSize", pageSize},
                {"targetFileId", targetFileId},
                {"showPermissions", showPermissions},
            };
            var url = UrlBuilder.BuildWithParameters(resourcePath, urlQueryValues);
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<TargetFilesResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Retrieve details of the source files in a project.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="projectFilesParameters"></param>
        /// <returns>ProjectFilesResponse</returns>
        public Task<ProjectFilesResponse> RetrieveProjectFilesAsync(string projectId, ProjectFilesParameters projectFilesParameters)
        {
            return RetrieveProjectFilesAsync(projectId, projectFilesParameters, CancellationToken.None);
        }

        /// <summary>
        /// Retrieve details of the source files in a project.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="projectFilesParameters"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>ProjectFilesResponse</returns>
        public async Task<ProjectFilesResponse> RetrieveProjectFilesAsync(string projectId, ProjectFilesParameters projectFilesParameters, CancellationToken cancellationToken)
        {
            var resourcePath = "/projects/v3/projects/" + projectId + "/files";
            // The query comes from projectFilesParameters.UrlParamMapping, so a null parameters
            // object throws NullReferenceException before any request is sent.
            var url = UrlBuilder.BuildWithParameters(resourcePath, projectFilesParameters.UrlParamMapping);
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<ProjectFilesResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Retrieve details of the project reference files.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="projectFilesParameters"></param>
        /// <returns>ProjectFilesResponse</returns>
        public Task<ProjectFilesResponse> RetrieveProjectReferenceFilesAsync(string projectId, ProjectFilesParameters projectFilesParameters)
        {
            return RetrieveProjectReferenceFilesAsync(projectId, projectFilesParameters, CancellationToken.None);
        }

        /// <summary>
        /// Retrieve details of the project reference files.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="projectFilesParameters"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>ProjectFilesResponse</returns>
        public async Task<ProjectFilesResponse> RetrieveProjectReferenceFilesAsync(string projectId, ProjectFilesParameters projectFilesParameters, CancellationToken cancellationToken)
        {
            var resourcePath = "/projects/v3/projects/" + projectId + "/reference-files";
            // This uses the same parameter mapping as RetrieveProjectFilesAsync and differs only
            // in the "/reference-files" route.
            var url = UrlBuilder.BuildWithParameters(resourcePath, projectFilesParameters.UrlParamMapping);
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<ProjectFilesResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }
        

        /// <summary>
        /// Get project file details.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="fileId">File id.</param>
        /// <returns>FileDetailsResponse</returns>
        public Task<FileDetailsResponse> GetFileDetailsAsync(string projectId, string fileId)
        {
            return GetFileDetailsAsync(projectId, fileId, CancellationToken.None);
        }

        /// <summary>
        /// Get project file details.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="fileId">File id.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>FileDetailsResponse</returns>
        public async Task<FileDetailsResponse> GetFileDetailsAsync(string projectId, string fileId, CancellationToken cancellationToken)
        {
            // This is the same "/files/{fileId}" route as FindFileDetailsResponsesAsync.
            var resourcePath = "/projects/v3/projects/" + projectId + "/files/" + fileId;
            using (var response = await RestClient.SendRequestAsync(resourcePath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<FileDetailsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }
    }    
}
