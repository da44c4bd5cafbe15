/*
 * Wraps the job endpoints of a remote job-management web service in blocking calls. Each method
 * fills its route template with an id and sends the request through the inherited SendRequest. A
 * non-success response goes to HandleError, and the body is then read synchronously and
 * deserialized with Json.NET into a response type. The only state shared between calls is the
 * inherited Context, which the second constructor sets. Accept, Refine and CancelJobsForUser are
 * PUTs without a body, GetJob is a GET, and PostJobCommentByCustomer POSTs the comment object.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;

using Garletor.LanguageCloud.Client.Job.V1;
using Garletor.LanguageCloud.Contracts.Job;
using Garletor.LanguageCloud.Contracts.Job.To.V1;
using Garletor.LanguageCloud.Contracts.Web.To;
using System.Collections.Generic;
using Garletor.LanguageCloud.Contracts.Job.To.Commons;

namespace Garletor.LanguageCloud.Client.Job.V1 {
	public class RemoteJobServiceV1Client: AbstractApiClient {

		public RemoteJobServiceV1Client(): base() {
		}
		
		/// <summary>
		/// Context is assigned after base() has run, so the given context replaces whatever the
		/// base constructor set; the parameterless constructor leaves Context untouched.
		/// </summary>
		public RemoteJobServiceV1Client(ApiContext context): base() {
			Context = context;
		}
		
		public virtual ViewJobResponseV1 Accept(string jobId) {
			var path = "gw-job-management-web/jobs/{jobId}/accept";
			var puParams = new Dictionary<string, object>();
			// The key is the same text as the {jobId} placeholder in path, so renaming one means
			// renaming the other.
			puParams.Add(
				"jobId",
				jobId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Put, null
			);
			// Only a non-success status reaches HandleError; the body read below runs next unless
			// that call throws.
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			// .Result blocks the calling thread until the whole body has been read as a string.
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			// With both Ignore options, JSON nulls and values equal to a member's default are
			// skipped on deserialization, so those members keep whatever the response type's
			// constructor gave them.
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<ViewJobResponseV1>(content, settings);
		}
		
		/// <summary>
		/// Uses the singular profile segment, not the plural profiles route of the project client,
		/// and returns a GenericResponse rather than a job view.
		/// </summary>
		public virtual GenericResponse CancelJobsForUser(string profileId) {
			var path = "gw-job-management-web/profile/{profileId}/jobs/cancel";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"profileId",
				profileId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Put, null
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<GenericResponse>(content, settings);
		}
		
		/// <summary>
		/// Same flow as Accept; only the final route segment differs.
		/// </summary>
		public virtual ViewJobResponseV1 Refine(string jobId) {
			var path = "gw-job-management-web/jobs/{jobId}/refine";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"jobId",
				jobId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Put, null
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<ViewJobResponseV1>(content, settings);
		}
		
		/// <summary>
		/// GET on the bare job route, with no body and no query.
		/// </summary>
		public virtual ViewJobResponseV1 GetJob(string jobId) {
			var path = "gw-job-management-web/jobs/{jobId}";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"jobId",
				jobId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Get, null
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<ViewJobResponseV1>(content, settings);
		}
		
		/// <summary>
		/// This is the only method in this client that sends a body: jobComment goes to SendRequest
		/// with POST, and the reply is the comment list type rather than a job view.
		/// </summary>
		public virtual JobCommentsResponse PostJobCommentByCustomer(string jobId, JobComment jobComment) {
			var path = "gw-job-management-web/jobs/{jobId}/comments";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"jobId",
				jobId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Post, jobComment
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<JobCommentsResponse>(content, settings);
		}
	}
}
