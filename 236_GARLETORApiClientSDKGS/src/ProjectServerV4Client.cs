/*
 * Wraps the project server v4 REST endpoints for file uploads and project templates. Each public
 * method builds a path under the shared v4 prefix and sends it through RestClient. Where a result
 * is needed, it reads the response body as text and parses it with
 * JsonConvertHelper.TryDeserializeObject, or reads raw bytes for a download. Uploads go through
 * GetContent, which packs file metadata as JSON plus every file stream into one multipart body.
 * Only the two upload methods take the caller's cancellation token; the rest pass
 * CancellationToken.None.
 */
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates;
using GARLETOR.ApiClientSDK.GS.Rest;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace GARLETOR.ApiClientSDK.GS
{
    public class ProjectServerV4Client : GroupshareClientBase, IProjectServerV4Client
    {
        /// <summary>
        /// Every request path is appended to this prefix, so "/projects/templates" becomes
        /// "/api/projectserver/v4/projects/templates".
        /// </summary>
        private const string BaseUrlV4 = "/api/projectserver/v4";

        /// <summary>
        /// Upload a new version of the file for an existing project.
        /// </summary>
        public async Task UploadNewFileVersion(Guid projectId, FileUploadBody body, CancellationToken cancellationToken)
        {
            // Sends the same multipart body as UploadNewFile; the two differ only in the path and
            // in using PUT instead of POST, and neither reads the response.
            string requestUrl = BaseUrlV4 + $"/projects/{projectId}/updateWithProcessedFiles";
            await RestClient.SendRequestAsync(requestUrl, HttpMethod.Put, GetContent(body), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Upload a new file for an existing project.
        /// </summary>
        public async Task UploadNewFile(Guid projectId, FileUploadBody body, CancellationToken cancellationToken)
        {
            string requestUrl = BaseUrlV4 + $"/projects/{projectId}/addprocessedfiles";
            await RestClient.SendRequestAsync(requestUrl, HttpMethod.Post, GetContent(body), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all project templates available to the user
        /// </summary>
        public async Task<ProjectTemplateInfo[]> GetProjectTemplatesAsync()
        {
            string requestUri = BaseUrlV4 + "/projects/templates";
            // The using block disposes the response only after its body has been read, so the read
            // must stay inside it.
            using(HttpResponseMessage response = await RestClient.SendRequestAsync(requestUri, HttpMethod.Get, null, CancellationToken.None)
                .ConfigureAwait(false))
            {
                string stringResult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The server's JSON is expected to be an array of template summaries.
                return JsonConvertHelper.TryDeserializeObject<ProjectTemplateInfo[]>(stringResult);
            }
        }

        /// <summary>
        /// Gets the details of a single project template
        /// </summary>
        /// <param name="guid">guid of the project template</param>
        /// <returns>Project Template details</returns>
        public async Task<ProjectTemplateDetails> GetProjectTemplateAsync(string guid)
        {
            // The guid string is inserted as given, without escaping, so it must already be a
            // valid path segment.
            string requestUri = BaseUrlV4 + $"/projects/templates/{guid}";
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(requestUri, HttpMethod.Get, null, CancellationToken.None)
                .ConfigureAwait(false))
            {
                string stringResult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<ProjectTemplateDetails>(stringResult);
            }
        }

        /// <summary>
        /// Downloads project template file
        /// </summary>
        /// <param name="templateId">guid of the template to be downloaded</param>
        /// <returns>byte[] representing the downloaded file</returns>
        public async Task<byte[]> ProjectTemplateDownloadAsync(Guid templateId)
        {
            // A Guid formats as hyphenated hex digits, so it can go into the templatesIds query
            // value without escaping.
            string requestUri = BaseUrlV4 + $"/projects/templates/download?templatesIds={templateId}";
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(requestUri, HttpMethod.Get, null, CancellationToken.None)
                .ConfigureAwait(false))
            {
                // The whole file is buffered into memory before the response is disposed.
                return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            }
        }

        public async Task<ProjectTemplateDetails> QueryTemplateDetails(string xml)
        {
            // since we're submitting an Xml, we need to create post data to this call
            string requestUri = BaseUrlV4 + "/projects/templates/querytemplatedetails";
            // The XML is wrapped in the ImportedXml property so it is sent as an object rather
            // than as raw text.
            var postData = new ProjectTemplatePostData { ImportedXml = xml };
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(requestUri, HttpMethod.Post, postData, CancellationToken.None)
                .ConfigureAwait(false))
            {
                string stringResult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<ProjectTemplateDetails>(stringResult);
            }
        }

        public async Task<Guid> CreateProjectTemplate(TemplateBody body)
        {
            string requestUri = BaseUrlV4 + "/projects/templates";
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(requestUri, HttpMethod.Post, body, CancellationToken.None)
                .ConfigureAwait(false))
            {
                string stringResult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The response body is parsed as a single Guid, taken as the id of the new
                // template.
                return JsonConvertHelper.TryDeserializeObject<Guid>(stringResult);
            }
        }

        public async Task DeleteTemplate(string templateId)
        {
            string requestUri = BaseUrlV4 + $"/projects/templates/{templateId}";
            // The response is neither read nor disposed here.
            await RestClient.SendRequestAsync(requestUri, HttpMethod.Delete, null, CancellationToken.None)
                .ConfigureAwait(false);
        }

        public async Task UpdateProjectTemplate(string templateId, Stream templateStream)
        {
            var requestUri = BaseUrlV4 + $"/projects/templates/{templateId}/updateTemplate";
            // A random Guid in the boundary makes it unlikely to occur inside the template bytes.
            var content = new MultipartFormDataContent("----" + "FormBoundary - " + Guid.NewGuid());
            // Neither the content nor the stream is disposed here, so the caller's stream stays
            // open and must remain readable until the send completes.
            var stream = new StreamContent(templateStream);
            // The part is added without a form field name and labelled multipart/form-data itself.
            stream.Headers.ContentType = new MediaTypeHeaderValue("multipart/form-data");
            content.Add(stream);
            await RestClient.SendRequestAsync(requestUri, HttpMethod.Put, content, CancellationToken.None)
                .ConfigureAwait(false);
        }

        public async Task<Guid> UpdateTemplate(string templateId, TemplateBody templateBody)
        { 
            string requestUri = BaseUrlV4 + $"/projects/templates/{templateId}";
            // The template object is sent with PUT to the template's own path, unlike
            // UpdateProjectTemplate, which uploads a raw stream.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(requestUri, HttpMethod.Put, templateBody, CancellationToken.None)
                .ConfigureAwait(false))
            {
                string stringResult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<Guid>(stringResult);
            }
        }

        /// <summary>
        /// Builds the upload body: the metadata part comes first, followed by one part per file in
        /// the order of body.Files.
        /// </summary>
        private HttpContent GetContent(FileUploadBody body)
        {
            var content = new MultipartFormDataContent("----" + "FormBoundary - " + Guid.NewGuid());
            // The metadata is serialized with Newtonsoft.Json into a UTF-8 JSON part named
            // projectFileInfos.
            content.Add(new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body.ProjectFileInfos),
                    System.Text.Encoding.UTF8, "application/json"), "projectFileInfos");
            // With an empty Files collection, only the JSON part is sent.
            foreach (var file in body.Files)
            {
                // Each stream is read from its current position and is not rewound or disposed
                // here.
                var streamContent = new StreamContent(file.Stream);
                streamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                {
                    Name = "\"" + "files" + "\"",
                    FileName = "\"" + file.FileName + "\""
                };
                // Files are sent as generic binary, whatever their real type.
                streamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                content.Add(streamContent);
            }

            return content;
        }
    }
}
