/*
 * Wraps the server's analysis HTTP endpoints under ta/api. One call posts a job id and returns an
 * int read from the response body; the other two take an analysis id and fetch either its status
 * or the analysis itself. All requests share one HttpClient, which sends the user token in a GS
 * authorization header and uses the cancellation token given at construction. Disposing the
 * service disposes that client.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service
{
	using Analysis = Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model.Analysis;

	public class AnalyzeService : IAnalyzeService, IDisposable
	{
		private const string ApiPath = "ta/api";
		private readonly HttpClient _client;
		private readonly CancellationToken _cancellationToken;

		public AnalyzeService(Uri serverUri, string userToken, CancellationToken cancellationToken)
		{
			_cancellationToken = cancellationToken;
			_client = new HttpClient
			{
				BaseAddress = serverUri,
			};
			_client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("GS", userToken);
		}

		public void Dispose()
		{
			_client.Dispose();
		}

		public async Task<Analysis> GetAnalysis(int analysisId)
		{
			// The path starts with "/", so it resolves from the root of the server host and
			// replaces any path segment in BaseAddress.
			using (var message = await _client.GetAsync($"/{ApiPath}/analysis/{analysisId}", _cancellationToken))
			{
				// A non-success status throws HttpRequestException before the body is parsed.
				message.EnsureSuccessStatusCode();
				return await message.Content.ReadAsJsonAsync<Analysis>();
			}
		}

		public async Task<AnalysisStatus> QueryAnalysisStatus(int analysisId)
		{
			using (var message = await _client.GetAsync($"/{ApiPath}/analysis/status/{analysisId}", _cancellationToken))
			{
				message.EnsureSuccessStatusCode();
				return await message.Content.ReadAsJsonAsync<AnalysisStatus>();
			}
		}

		public async Task<int> TriggerAnalysis(int jobId)
		{
			// The body is an empty string, so the job id is sent only in the path.
			using (var message = await _client.PostAsync($"/{ApiPath}/analysis/{jobId}", new StringContent(""), _cancellationToken))
			{
				message.EnsureSuccessStatusCode();
				return await message.Content.ReadAsJsonAsync<int>();
			}
		}
	}
}
