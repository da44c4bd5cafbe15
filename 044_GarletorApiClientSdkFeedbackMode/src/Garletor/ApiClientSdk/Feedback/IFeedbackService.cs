/*
 * Contract that FeedbackService implements. Each call has an overload without a token, which
 * FeedbackService routes with CancellationToken.None, next to one that takes a CancellationToken.
 */
using Garletor.ApiClientSdk.Feedback.Models;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Feedback
{
    public interface IFeedbackService
    {
		Task<FeedbackResponse> PostFeedbackV2Async(FeedbackRequest body);
		Task<FeedbackResponse> PostFeedbackV2Async(FeedbackRequest body, CancellationToken cancellationToken);
		Task<FeedbackResponse> PutFeedbackV2Async(FeedbackRequest body);
		Task<FeedbackResponse> PutFeedbackV2Async(FeedbackRequest body, CancellationToken cancellationToken);
		/// <summary>
		/// The doc calls return the raw Response, while the v1 and delete calls reduce it to a
		/// bool.
		/// </summary>
		Task<Response> PostFeedbackDocAsync(FeedbackDocRequest body);
		Task<Response> PostFeedbackDocAsync(FeedbackDocRequest body, CancellationToken cancellationToken);
		Task<Response> PutFeedbackDocAsync(FeedbackDocRequest body);
		Task<Response> PutFeedbackDocAsync(FeedbackDocRequest body, CancellationToken cancellationToken);
		Task<bool> PostFeedbackV1Async(FeedbackRequestV1 body);
		Task<bool> PostFeedbackV1Async(FeedbackRequestV1 body, CancellationToken cancellationToken);
		/// <summary>
		/// tuId names the translation units to delete, and null sends an empty tuId value.
		/// </summary>
		Task<bool> DeleteFeedbackV2Async(DeleteFeedbackRequest body, string[] tuId);
		Task<bool> DeleteFeedbackV2Async(DeleteFeedbackRequest body, string[] tuId, CancellationToken cancellationToken);
    }
}
