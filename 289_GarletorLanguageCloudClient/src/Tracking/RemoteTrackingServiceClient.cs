/*
 * Calls remote tracking endpoints over HTTP: one method writes a tracking record with PUT, and
 * five methods read MT or HT statistics with GET. Each GET method starts from a relative path and
 * adds query parameters one by one with AppendParamToUrl. Every method then sends the request
 * through the inherited SendRequest and passes any non-success response to HandleError. Next it
 * reads the body synchronously and deserializes it with Newtonsoft.Json into the response type. No
 * state is kept beyond the inherited Context, which the second constructor sets.
 */
using System;
using System.Net.Http;
using Garletor.LanguageCloud.Common;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Web.To;
using Garletor.LanguageCloud.Contracts.Tracking.Model;
using Garletor.LanguageCloud.Contracts.Tracking.To;

namespace Garletor.LanguageCloud.Client.Tracking
{
	public class RemoteTrackingServiceClient : AbstractApiClient
	{
		/// <summary>
		/// Leaves Context as the base class initializes it, so a caller using this constructor must
		/// supply it some other way.
		/// </summary>
		public RemoteTrackingServiceClient ()
		{
		}

		public RemoteTrackingServiceClient (ApiContext context)
		{			
			Context = context;
		}

		#region Write tracking


		public virtual GenericResponse PutTrackingRecord (AbstractTrackingRequest request)
		{
			var path = "gw-tracking-web/tracking/";
			// Only this method passes a request object to SendRequest; the read methods below send
			// none.
			HttpResponseMessage responseMessage = SendRequest (path, HttpMethod.Put, request);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError (responseMessage);
			}
			// Accessing Result blocks the calling thread until the whole response body has been
			// read as a string.
			var jsonContent = responseMessage.Content.ReadAsStringAsync ().Result;
			// With NullValueHandling.Ignore, JSON null values are skipped during deserialization,
			// so those properties keep whatever value the response object is constructed with.
			var jsonSerializerSettings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore };
			return JsonConvert.DeserializeObject<GenericResponse> (jsonContent, jsonSerializerSettings);
		}

		#endregion

		#region Read



		public virtual MTTrackingResponse  GetMTStatisticsByApiKeyList(String[] apiKeyIdList, string from, string to)
		{
			var path = "gw-tracking-web/tracking/mt/keys";
			// The whole array goes to AppendParamToUrl in one call, so how several ids appear in
			// the query string is decided there.
			path = AppendParamToUrl (path, "apiKeyIdList", apiKeyIdList);
			path = AppendParamToUrl (path, "from", from);
			path = AppendParamToUrl (path, "to", to);

			HttpResponseMessage responseMessage = SendRequest (path, HttpMethod.Get);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError (responseMessage);
			}

			var jsonContent = responseMessage.Content.ReadAsStringAsync ().Result;
			var jsonSerializerSettings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore };
			// The array, from and to values are only appended as text here; no check is made on
			// their format or order.
			return JsonConvert.DeserializeObject<MTTrackingResponse> (jsonContent, jsonSerializerSettings);		
		}

		public virtual MTTrackingResponse  GetMTStatisticsBySubscription(string subscriptionId,string subscriptionStartDate, string from, string to)
		{
			var path = "gw-tracking-web/tracking/mt/subscription";
			// Parameters are appended in signature order, so the query reads subscriptionId,
			// subscriptionStartDate, from, to.
			path = AppendParamToUrl (path, "subscriptionId", subscriptionId);
			path = AppendParamToUrl (path, "subscriptionStartDate", subscriptionStartDate);
			path = AppendParamToUrl (path, "from", from);
			path = AppendParamToUrl (path, "to", to);

			HttpResponseMessage responseMessage = SendRequest (path, HttpMethod.Get);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError (responseMessage);
			}

			var jsonContent = responseMessage.Content.ReadAsStringAsync ().Result;
			var jsonSerializerSettings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore };
			return JsonConvert.DeserializeObject<MTTrackingResponse> (jsonContent, jsonSerializerSettings);		
		}

		public virtual HTTrackingResponse  GetHTStatisticsByApiKeyList(String[] apiKeyIdList, string from, string to)
		{
			var path = "gw-tracking-web/tracking/ht/keys";
			// Mirrors GetMTStatisticsByApiKeyList except for the ht path segment and the
			// HTTrackingResponse result type.
			path = AppendParamToUrl (path, "apiKeyIdList", apiKeyIdList);
			path = AppendParamToUrl (path, "from", from);
			path = AppendParamToUrl (path, "to", to);

			HttpResponseMessage responseMessage = SendRequest (path, HttpMethod.Get);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError (responseMessage);
			}

			var jsonContent = responseMessage.Content.ReadAsStringAsync ().Result;
			var jsonSerializerSettings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore };
			return JsonConvert.DeserializeObject<HTTrackingResponse> (jsonContent, jsonSerializerSettings);		
		}




		/// <summary>
		/// The argument order here is from, to, apiKeyId, unlike the list variants where the ids
		/// come first, so callers must not swap positions.
		/// </summary>
		public virtual MTTrackingResponse GetMTStatistics (string from, string to, string apiKeyId)
		{
			var path = "gw-tracking-web/tracking/mt/statistics";
			path = AppendParamToUrl (path, "from", from);		
			path = AppendParamToUrl (path, "to", to);
			path = AppendParamToUrl (path, "apiKeyId", apiKeyId);	

			HttpResponseMessage responseMessage = SendRequest (path, HttpMethod.Get);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError (responseMessage);
			}

			var jsonContent = responseMessage.Content.ReadAsStringAsync ().Result;
			var jsonSerializerSettings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore };
			return JsonConvert.DeserializeObject<MTTrackingResponse> (jsonContent, jsonSerializerSettings);			
		}

		public virtual HTTrackingResponse GetHTStatistics (string from, string to, string apiKeyId)
		{
			var path = "gw-tracking-web/tracking/ht/statistics";
			path = AppendParamToUrl (path, "from", from);		
			path = AppendParamToUrl (path, "to", to);	
			// Same query layout as GetMTStatistics; only the ht path and the HTTrackingResponse
			// result type differ.
			path = AppendParamToUrl (path, "apiKeyId", apiKeyId);	

			HttpResponseMessage responseMessage = SendRequest (path, HttpMethod.Get);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError (responseMessage);
			}

			var jsonContent = responseMessage.Content.ReadAsStringAsync ().Result;
			var jsonSerializerSettings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore };
			return JsonConvert.DeserializeObject<HTTrackingResponse> (jsonContent, jsonSerializerSettings);			
		}

		#endregion
	}
}
