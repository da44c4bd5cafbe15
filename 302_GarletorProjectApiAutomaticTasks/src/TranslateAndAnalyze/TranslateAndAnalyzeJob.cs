/*
 * Opens and closes translate-and-analyze jobs on a server over HTTP. The constructor binds one
 * HttpClient to the server address with a "GS" authorization header carrying the user token, and
 * every request uses that client until Dispose releases it. InitiateJob posts the analysis options
 * as JSON and returns the int read from the reply. CompleteJob sends a DELETE for a given job id.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze
{
    public class TranslateAndAnalyzeJob : ITranslateAndAnalyzeJob
    {
        private const string ApiPath = "ta/api";
        private readonly HttpClient _client;
        private readonly CancellationToken _cancellationToken;

        public TranslateAndAnalyzeJob(Uri serverUri, string userToken, CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;
            _client = new HttpClient {BaseAddress = serverUri};
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("GS", userToken);
        }

        /// <summary>
        /// Sends the DELETE without the cancellation token and without checking the status code;
        /// the caller receives the response task as is.
        /// </summary>
        public Task CompleteJob(int jobId)
        {
            return _client.DeleteAsync($"/{ApiPath}/job/{jobId}");
        }

        public void Dispose()
        {
            _client.Dispose();
        }

        public async Task<int> InitiateJob(AnalysisOptions analysisOptions)
        {
            var content = new JsonContent<AnalysisOptions>(analysisOptions);
            // The leading slash resolves the path from the host root of BaseAddress, so any path
            // in serverUri is dropped; the literal spells the same prefix as ApiPath.
            using (var result = await _client.PostAsync("/ta/api/job", content, _cancellationToken))
            {
                // A non-success status throws HttpRequestException before the body is read.
                result.EnsureSuccessStatusCode();
                return await result.Content.ReadAsJsonAsync<int>();
            }
        }
    }
}
