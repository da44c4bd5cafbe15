/*
 * Wraps the Project Server v2 REST endpoints. Each method builds a relative URL, mostly from
 * BaseUrlV2 plus formatted ids, and sends it through the RestClient inherited from
 * GroupshareClientBase. It then ignores the result, returns the raw body bytes, or turns the body
 * text into a model with JsonConvertHelper.TryDeserializeObject. The only state is the inherited
 * client and the path constant, so calls are independent and need no particular order. Two methods
 * upload streams as multipart form data, one PUTs a raw package stream, and two sync-package
 * queries pick their URL by whether a timestamp string was produced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UrlBuilder = Garletor.ApiClientSdk.Core.UrlBuilder;

using GARLETOR.ApiClientSDK.GS.Helpers;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Rest;

namespace GARLETOR.ApiClientSDK.GS
{
    /// <summary>
    /// Interacts with Groupshare Project Server V2 API
    /// </summary>
    public class ProjectServerV2Client : GroupshareClientBase, IProjectServerV2Client
    {
        /// <summary>
        /// Path prefix for most methods; GetFileVersionsAsync and IsProjectNameUniqueAsync spell
        /// the same prefix out literally, so editing this constant does not move those two.
        /// </summary>
        private const string BaseUrlV2 = "/api/projectserver/v2";


        /// <inheritdoc/>
        public async Task<FileVersion[]> GetFileVersionsAsync(string languageFileId)
        {
            // The id is appended as given, without encoding and without a project segment.
            string urlPart = "/api/projectserver/v2/projects/fileversions/" + languageFileId;
            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<FileVersion[]>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <inheritdoc/>
        public async Task PublishProjectPackageAsync(Guid projectId, string name, Stream stream, CancellationToken cancellationToken, string callbackUrl = "")
        {
            // callbackUrl goes into the query verbatim, not encoded; with the default empty string
            // the query ends in "callbackUrl=".
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/publishpackage?callbackUrl={1}", projectId, callbackUrl);
            // A new Guid per call gives a fresh boundary each upload, e.g. "----FormBoundary"
            // followed by the 36-character hyphenated Guid.
            string boundary = "----" + string.Concat("FormBoundary", Guid.NewGuid());

            // Disposing the multipart content at the end of the block also disposes the
            // StreamContent part added to it, and with it the caller's stream.
            using (var content = new MultipartFormDataContent(boundary))
            {
                var streamContent = new StreamContent(stream);
                streamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
                // The part is named "project" and carries name as its file name in the
                // Content-Disposition header.
                content.Add(streamContent, "project", name);
                // The cancellation token reaches only this send; URL and content building are not
                // cancellable.
                await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Post, content, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <inheritdoc/>
        public async Task CheckInFilesAsync(Guid projectId, CheckInBody checkInBody)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/files/externalcheckin", projectId);
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Post, checkInBody).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task CheckOutFilesAsync(Guid projectId, Guid[] languageFileIds)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/files/externalcheckout", projectId);
            // The Guid array itself is the request body.
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Post, languageFileIds).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<byte[]> FileVersionDownloadAsync(string projectId, string languageFileId, int version)
        {
            // Example: projectId "p1", languageFileId "f1", version 3 give
            // /api/projectserver/v2/projects/p1/fileversions/download/f1/3.
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/fileversions/download/{1}/{2}", projectId, languageFileId, version);
            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                // The whole file is buffered in memory before the response is disposed.
                return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            }
        }

        /// <inheritdoc/>
        public async Task<bool> IsProjectNameUniqueAsync(Guid organizationId, string projectName)
        {
            // projectName is URL-encoded, so a space becomes '+'; the Guid is written in its
            // default hyphenated form.
            string urlPart = "/api/projectserver/v2/projects/isProjectNameInUse?organizationId=" + organizationId.ToString() + "&projectName=" + HttpUtility.UrlEncode(projectName);
            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                // The endpoint reports whether the name is in use, so the result is negated: a
                // body of true returns false, meaning not unique.
                return !JsonConvertHelper.TryDeserializeObject<bool>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <inheritdoc/>
        public async Task InitiateCancelProjectPackagePublishingAsync(Guid projectId)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/cancelpublishpackage", projectId);
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Post).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<SynchronizationPackageDownloadInfo> InitiateSynchronizationDataDownloadAsync(Guid projectId, DateTime? timeStamp)
        {
            var timeStampAsISOCompliantString = DateTimeParser.ConvertToISOCompliantFormat(timeStamp);
            string urlPartWithoutTimeStamp = BaseUrlV2 + string.Format("/projects/{0}/syncPackage/", projectId);
            string urlPartWithTimeStamp = BaseUrlV2 + string.Format("/projects/{0}/syncPackage/?timestamp={1}", projectId, timeStampAsISOCompliantString);
            // A null or empty converted timestamp selects the trailing-slash URL with no query;
            // otherwise the timestamp string is put in the query as is, not encoded.
            string urlPart = string.IsNullOrEmpty(timeStampAsISOCompliantString) ? urlPartWithoutTimeStamp : urlPartWithTimeStamp;

            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<SynchronizationPackageDownloadInfo>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <inheritdoc/>
        public async Task DeleteProjectAsync(Guid projectId)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}", projectId);
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Delete).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task ChangeProjectPhaseAsync(Guid projectId, ProjectPhaseOperation phaseInfo)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/changephase", projectId);
            // payload is the same object as phaseInfo; it is posted as the body.
            var payload = phaseInfo;
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Post, payload).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task UndoExternalCheckOutFilesAsync(Guid projectId, Guid[] languageFileIds)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/files/undoExternalCheckOut", projectId);
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Post, languageFileIds).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task UndoOnlineCheckOutFileAsync(Guid projectId, Guid languageFileId)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/files/{1}/undoCheckout", projectId, languageFileId);
            // Undoing an online checkout uses DELETE on the file's path, unlike the POST used for
            // external checkouts.
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Delete).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<PublishedProjects> GetPagedPublishedProjectsAsync(int page, int start, int limit, string organizationPath, bool includeChildren, int status)
        {
            // Example: page 1, start 0, limit 50, path "/", includeChildren true, status 7 give
            // ...?page=1&start=0&limit=50&filter={"orgPath":"/","includeSubOrgs":"True",...,"status":"7"}.
            // The bool formats as "True" or "False", the date fields are always empty, and
            // organizationPath and the JSON filter are inserted verbatim without escaping or URL
            // encoding.
            string urlPart = BaseUrlV2 + $"/projects?page={page}&start={start}&limit={limit}&" + "filter={\"orgPath\":\"" + organizationPath + "\"," + $"\"includeSubOrgs\":\"{includeChildren}\"," + "\"publishStart\":\"\",\"publishEnd\":\"\",\"dueStart\":\"\",\"dueEnd\":\"\"," + $"\"status\":\"{status}\"" + "}";

            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<PublishedProjects>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <inheritdoc/>
        public async Task UpdateSyncPackageAsync(Guid projectId, Stream packageStream)
        {
            var urlPart = BaseUrlV2 + string.Format("/projects/{0}/syncPackage", projectId);

            // Disposing the StreamContent at the end of the block also disposes packageStream.
            using (var streamContent = new StreamContent(packageStream))
            {
                streamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");

                using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Put, streamContent).ConfigureAwait(false))
                {
                    // The body text is read and discarded; the method only waits for the read to
                    // finish before the response is disposed.
                    await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return;
                }
            }
        }

        /// <inheritdoc/>
        public async Task<Project> GetProjectAsync(Guid projectId)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}", projectId);
            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<Project>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <inheritdoc/>
        public async Task<PublishOperationStatusInfo> GetProjectPublishingStatus(Guid projectId)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/publishingstatus", projectId);
            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<PublishOperationStatusInfo>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <inheritdoc/>
        public async Task<List<FilePhase>> GetProjectPhases(Guid projectId)
        {
            // Phases live under /phases/{projectId}, not under /projects.
            var urlPart = BaseUrlV2 + string.Format("/phases/{0}", projectId);
            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<List<FilePhase>>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <inheritdoc/>
        public async Task UpdateProjectStatus(Guid projectId, string projectStatus)
        {
            // projectStatus becomes a path segment without encoding, and the PUT has no body.
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/changestatus/{1}", projectId, projectStatus);
            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Put).ConfigureAwait(false))
            {
                await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        /// <inheritdoc/>
        public async Task<SynchronizationPackageDownloadInfo> HasNewSynchronizationPackageAsync(Guid projectId, DateTime? timeStamp)
        {
            var timeStampAsISOCompliantString = DateTimeParser.ConvertToISOCompliantFormat(timeStamp);
            string urlPartWithoutTimeStamp = BaseUrlV2 + string.Format("/projects/{0}/syncPackageInfo/", projectId);
            string urlPartWithTimeStamp = BaseUrlV2 + string.Format("/projects/{0}/syncPackageInfo?timeStamp={1}", projectId, timeStampAsISOCompliantString);
            // Same choice as in InitiateSynchronizationDataDownloadAsync, except the query key is
            // "timeStamp" and the timestamped URL has no slash before the '?'.
            string urlPart = string.IsNullOrEmpty(timeStampAsISOCompliantString) ? urlPartWithoutTimeStamp : urlPartWithTimeStamp;

            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<SynchronizationPackageDownloadInfo>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <inheritdoc/>
        public async Task<ProjectPublishingInformation[]> GetProjectPublishingInformationAsync(Guid[] projectIds)
        {
            const string url = BaseUrlV2 + "/projects/publishingInformation";
            var parameters = new Dictionary<string, object>
            {
                {"projectIds", string.Join(",", projectIds)}
            };
            // The relative path and parameters are handed to the core UrlBuilder to form the query
            // URL.
            var urlPart = UrlBuilder.BuildWithParameters(url, parameters);
            using (var response = await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<ProjectPublishingInformation[]>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <inheritdoc/>
        public async Task ForceCheckInFileAsync(Guid projectId, Guid languageFileId)
        {
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/files/{1}/forcecheckin", projectId, languageFileId);
            // Force check-in is sent as DELETE on the file's forcecheckin path.
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Delete).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task UpdateProjectTemplate(string templateId, Stream templateStream, string templateName)
        {
            // The {0} placeholder is filled with templateId on the next line.
            const string urlPart = BaseUrlV2 + "/projects/templates/{0}/upload";
            var url = string.Format(urlPart, templateId);
            // Unlike the package upload, this boundary includes " - ", e.g. "----FormBoundary - "
            // followed by the Guid.
            string boundary = "----" + string.Concat("FormBoundary - ", Guid.NewGuid());

            var multipartFormDataContent = new MultipartFormDataContent(boundary);
            var streamContent = new StreamContent(templateStream);
            // The part's Content-Disposition is set by hand to form-data with name "file" and
            // templateName as the file name; the Add call below passes no name, so this header is
            // what gets sent.
            streamContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
            {
                Name = "file",
                FileName = templateName
            };
            // The part itself is labelled multipart/form-data, not application/octet-stream as in
            // the package upload.
            streamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("multipart/form-data");
            multipartFormDataContent.Add (streamContent);
            await this.RestClient.SendRequestAsync(url, HttpMethod.Post, multipartFormDataContent).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task SetFileAssignmentsAsync(Guid projectId, AssignmentInfo assignmentInfo)
        {
            // Same request as the v1 client's SetFileAssignmentsAsync, but under the v2 prefix.
            string urlPart = BaseUrlV2 + string.Format("/projects/{0}/changeassignment", projectId);
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Post, assignmentInfo).ConfigureAwait(false);
        }
    }
}
