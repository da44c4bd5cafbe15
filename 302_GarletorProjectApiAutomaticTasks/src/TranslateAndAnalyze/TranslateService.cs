/*
 * Uploads a document for translation, then queries its status and downloads the result over HTTP.
 * One HttpClient, created with the server address and a "GS" authorization header built from the
 * user token, serves every call until Dispose. TriggerTranslation uploads the file and its info
 * under a job id and returns an int from the reply, while QueryTranslationStatus and
 * DownloadTranslation take a document id. Each request carries the stored cancellation token and
 * throws HttpRequestException on a non-success status.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze
{
    public class TranslateService : ITranslateService
    {
        private const string ApiPath = "ta/api";
        private readonly HttpClient _client;
        private readonly CancellationToken _cancellationToken;

        public TranslateService(Uri serverUri, string userToken, CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;
            _client = new HttpClient { BaseAddress = serverUri };
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("GS", userToken);
        }

        public void Dispose()
        {
            _client.Dispose();
        }

        /// <summary>
        /// Writes the response body into destination at its current position. Destination is
        /// neither rewound nor disposed, and the copy itself is not given the cancellation token.
        /// </summary>
        public async Task DownloadTranslation(int documentId, Stream destination)
        {
            using (var result = await _client.GetAsync($"/{ApiPath}/translation/download/{documentId}", _cancellationToken))
            {
                result.EnsureSuccessStatusCode();
                using (var stream = await result.Content.ReadAsStreamAsync())
                {
                    await stream.CopyToAsync(destination);
                }
            }
        }

        /// <summary>
        /// Reads the reply body as JSON into a TranslationStatus.
        /// </summary>
        public async Task<TranslationStatus> QueryTranslationStatus(int documentId)
        {
            using (var result = await _client.GetAsync($"/{ApiPath}/translation/status/{documentId}", _cancellationToken))
            {
                result.EnsureSuccessStatusCode();
                return await result.Content.ReadAsJsonAsync<TranslationStatus>();
            }
        }

        public async Task<int> TriggerTranslation(int jobId, Stream translatableFileContent, string fileName, TranslatableDocumentInfo translatableDocumentInfo)
        {
            // The multipart boundary is a fresh Guid between dashes, so each request gets its own
            // boundary.
            var messageContent = new MultipartFormDataContent($"---{Guid.NewGuid()}---");
            // The file part is named "file" and carries fileName; the JSON document info goes in
            // the part named "info".
            messageContent.Add(new StreamContent(translatableFileContent), "file", fileName);
            messageContent.Add(new JsonContent<TranslatableDocumentInfo>(translatableDocumentInfo), "info");
            // Like the other calls, this path has a leading slash, so it is resolved against
            // the host root of BaseAddress.
            using (var result = await _client.PostAsync($"/{ApiPath}/translation/{jobId}", messageContent, _cancellationToken))
            {
                // On success, the int in the JSON body is returned.
                result.EnsureSuccessStatusCode();
                return await result.Content.ReadAsJsonAsync<int>();
            }
        }
    }
}
