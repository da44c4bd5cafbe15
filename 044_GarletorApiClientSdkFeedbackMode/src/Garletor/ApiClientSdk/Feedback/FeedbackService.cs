/*
 * Client for the feedback endpoints, built on ClientBase's RestClient. Every call follows the same
 * path: it passes the request model to RestClient.SendRequestAsync with a relative URL and an HTTP
 * method, reads the response body as a string and parses it with
 * JsonConvertHelper.TryDeserializeObject. The using block disposes the response once its content
 * has been read. The v2 calls return FeedbackResponse, the doc calls return Response, and the v1
 * and delete calls reduce Response to its Success flag.
 */
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Feedback.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Feedback
{
    public class FeedbackService : ClientBase, IFeedbackService
    {
		/// <summary>
		/// Each overload without a token delegates with CancellationToken.None, so these requests
		/// cannot be cancelled.
		/// </summary>
		public Task<FeedbackResponse> PostFeedbackV2Async(FeedbackRequest body)
		{
			return this.PostFeedbackV2Async(body, CancellationToken.None);
		}

		public async Task<FeedbackResponse> PostFeedbackV2Async(FeedbackRequest body, CancellationToken cancellationToken)
		{
			var url =  "feedback/v2";

			// ConfigureAwait(false) keeps the method from resuming on the caller's synchronization
			// context. The same send, read and parse steps repeat in each method below.
			using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
			{
				var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FeedbackResponse>(content);
			}
		}
		/// <summary>
		/// PUT to the same feedback/v2 path as the POST above.
		/// </summary>
		public Task<FeedbackResponse> PutFeedbackV2Async(FeedbackRequest body)
		{
			return this.PutFeedbackV2Async(body, CancellationToken.None);
		}

		public async Task<FeedbackResponse> PutFeedbackV2Async(FeedbackRequest body, CancellationToken cancellationToken)
		{
			var url =  "feedback/v2";

			using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
			{
				var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<FeedbackResponse>(content);
			}
		}
		/// <summary>
		/// The doc endpoints return the parsed Response unchanged, so the caller must handle a null
		/// Success.
		/// </summary>
		public Task<Response> PostFeedbackDocAsync(FeedbackDocRequest body)
		{
			return this.PostFeedbackDocAsync(body, CancellationToken.None);
		}

		public async Task<Response> PostFeedbackDocAsync(FeedbackDocRequest body, CancellationToken cancellationToken)
		{
			var url =  "feedback/doc";

			using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
			{
				var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<Response>(content);
			}
		}
		public Task<Response> PutFeedbackDocAsync(FeedbackDocRequest body)
		{
			return this.PutFeedbackDocAsync(body, CancellationToken.None);
		}

		public async Task<Response> PutFeedbackDocAsync(FeedbackDocRequest body, CancellationToken cancellationToken)
		{
			var url =  "feedback/doc";

			using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
			{
				var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<Response>(content);
			}
		}
		public Task<bool> PostFeedbackV1Async(FeedbackRequestV1 body)
		{
			return this.PostFeedbackV1Async(body, CancellationToken.None);
		}

		public async Task<bool> PostFeedbackV1Async(FeedbackRequestV1 body, CancellationToken cancellationToken)
		{
			var url =  "feedback";

			using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
			{
				var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false); 
				// A missing or null success in the body yields false.
				return JsonConvertHelper.TryDeserializeObject<Response>(content).Success ?? default(bool); 
			}
		}
		public Task<bool> DeleteFeedbackV2Async(DeleteFeedbackRequest body, string[] tuId)
		{
			return this.DeleteFeedbackV2Async(body, tuId, CancellationToken.None);
		}

		public async Task<bool> DeleteFeedbackV2Async(DeleteFeedbackRequest body, string[] tuId, CancellationToken cancellationToken)
		{
			var url =  "/feedback/v2";
			var queryParams = new Dictionary<string, object>();
			// Several ids are joined into one value, so ["a","b"] becomes "a&tuId=b", and null
			// becomes an empty string. UrlBuilder decides how this value is placed in the query.
			queryParams["tuId"] = tuId == null ? string.Empty : String.Join("&tuId=", tuId);
			url = UrlBuilder.BuildWithParameters(url, queryParams);

			// The DELETE request carries the DeleteFeedbackRequest as its body alongside the query
			// string.
			using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Delete, body, cancellationToken).ConfigureAwait(false))
			{
				var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false); 
				return JsonConvertHelper.TryDeserializeObject<Response>(content).Success ?? default(bool); 
			}
		}
    }
}
