/*
 * Wraps the same job routes as the V1 job client, plus two manager routes, and deserializes
 * replies into the V2 contract types. Each method builds its route and sends it through the
 * inherited SendRequest, passing a non-success response to HandleError. It then reads the body
 * synchronously and deserializes it with Json.NET, skipping nulls and default values. Accept,
 * Refine, GetJob, CancelJobsForUser and PostJobCommentByCustomer use exactly the same paths and
 * HTTP methods as in V1, so only the response type differs. ManagerGetJobs builds its query by
 * chaining AppendParamToUrl, while the other methods substitute ids into route templates.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;

using Garletor.LanguageCloud.Client.Job.V2;
using Garletor.LanguageCloud.Contracts.Job;
using Garletor.LanguageCloud.Contracts.Job.To.V2;
using Garletor.LanguageCloud.Contracts.Web.To;
using System.Collections.Generic;
using Garletor.LanguageCloud.Contracts.Job.To.Commons;

namespace Garletor.LanguageCloud.Client.Job.V2 {
	public class RemoteJobServiceV2Client: AbstractApiClient {

		public RemoteJobServiceV2Client(): base() {
		}
		
		/// <summary>
		/// Assigns the context after base() so that it replaces anything the base constructor set.
		/// </summary>
		public RemoteJobServiceV2Client(ApiContext context): base() {
			Context = context;
		}
		
		/// <summary>
		/// PUT without a body to the job's accept subroute; only the jobId placeholder is filled.
		/// </summary>
		public virtual ViewJobResponseV2 Accept(string jobId) {
			var path = "gw-job-management-web/jobs/{jobId}/accept";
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

			return JsonConvert.DeserializeObject<ViewJobResponseV2>(content, settings);
		}
		
		/// <summary>
		/// Targets the singular profile segment and returns a GenericResponse rather than a job
		/// view, as the V1 client does.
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
		public virtual ViewJobResponseV2 Refine(string jobId) {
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

			return JsonConvert.DeserializeObject<ViewJobResponseV2>(content, settings);
		}
		
		public virtual ViewJobResponseV2 GetJob(string jobId) {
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

			return JsonConvert.DeserializeObject<ViewJobResponseV2>(content, settings);
		}
		
		/// <summary>
		/// The three filters are appended one after another in this order, each call receiving the
		/// path built by the previous one, so the query lists quality, then fromLanguage, then
		/// toLanguage; the argument values are passed through unchanged.
		/// </summary>
		public virtual ViewJobsResponseManagerV2 ManagerGetJobs(string quality, string fromLanguage, string toLanguage) {
			var path = "gw-job-management-web/manager/jobs";
			path = AppendParamToUrl(path, "quality", quality);
			path = AppendParamToUrl(path, "fromLanguage", fromLanguage);
			path = AppendParamToUrl(path, "toLanguage", toLanguage);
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

			return JsonConvert.DeserializeObject<ViewJobsResponseManagerV2>(content, settings);
		}
		
		/// <summary>
		/// The manager view of a single job has its own manager/jobs route and is deserialized into
		/// the manager response type rather than ViewJobResponseV2.
		/// </summary>
		public virtual ViewJobResponseManagerV2 ManagerGetJob(string jobId) {
			var path = "gw-job-management-web/manager/jobs/{jobId}";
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

			return JsonConvert.DeserializeObject<ViewJobResponseManagerV2>(content, settings);
		}
		
		/// <summary>
		/// POSTs jobComment as the body and returns the same comment list type as the V1 client.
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
	
			// .Result blocks the calling thread until the body is fully read, the same as in every
			// other method of this client.
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			// Both Ignore options skip JSON nulls and default-valued entries, so the matching
			// members of JobCommentsResponse keep their constructed values.
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<JobCommentsResponse>(content, settings);
		}
	}
}
