/*
 * Wraps the account gateway's profile, translation-system, developer-profile and language routes
 * as blocking calls that each return a typed response. Every method runs the same pipeline: it
 * builds a relative route, then either fills `{name}` placeholders through ReplaceUrlParameters or
 * appends a serialized request object with AppendToUrl. It sends the request through the inherited
 * SendRequest and passes any non-success response to HandleError. Finally it reads the body
 * synchronously and deserializes it with Newtonsoft.Json. The only state the methods share is the
 * inherited Context, so an instance must carry a usable ApiContext before any call.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Account.To;
using System.Net.Http;

namespace Garletor.LanguageCloud.Client.Account
{
    /// <summary>
    /// Derives from AbstractApiClient, which supplies SendRequest, HandleError,
    /// ReplaceUrlParameters, AppendToUrl, SerializeParameter and the Context property that the
    /// methods rely on.
    /// </summary>
    public class RemoteAccountProfileServiceClient : AbstractApiClient
    {
        /// <summary>
        /// Sets no Context, so Context keeps whatever the base class gives it until a caller
        /// assigns one.
        /// </summary>
        public RemoteAccountProfileServiceClient()
        {
        }

        /// <summary>
        /// Stores the given context for every later request made by this instance; a null argument
        /// is stored as is.
        /// </summary>
        public RemoteAccountProfileServiceClient(ApiContext context)
        {
            Context = context;
        }

		///<summary>
		/// Create profile.
		///</summary>
        public virtual ViewUserProfileResponse CreateProfile(string userId, CreateUserProfileOperationRequest request)
        {
            // The `{userId}` token is a placeholder, so it must match the dictionary key added
            // below or it will not be filled.
            string resource = "gw-account-web/user/{userId}/profile";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("userId", userId);
            // Called once with all route values, so the template must be resolved before
            // SendRequest receives it.
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // POST sends the create request as the body; the null argument and the trailing true
            // are passed in the same way by every method in these clients.
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Post,request,null,true);
            // Any non-2xx status goes to HandleError before the body is read; a success status
            // skips straight to deserialization.
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }
            // `.Result` blocks the calling thread until the whole body has been read as a string.
            string responseContent = response.Content.ReadAsStringAsync().Result;
            // With Ignore set for both handlings, JSON nulls and values equal to a member's type
            // default are not assigned, so those properties keep what the response type
            // initializes them to.
            var jsonDeserializerSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewUserProfileResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Get profile.
		///</summary>
        public virtual ViewUserProfileResponse GetProfile(string userProfileId)
        {
            // Same route as UpdateProfile; only the HTTP verb and the body tell the two operations
            // apart.
            string resource = "gw-account-web/profile/{profileId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("profileId", userProfileId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // GET passes null for the body, so only the profile identifier in the route selects
            // the data.
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Get,null,null,true);
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }
            string responseContent = response.Content.ReadAsStringAsync().Result;
            var jsonDeserializerSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewUserProfileResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Update profile.
		///</summary>
        public virtual ViewUserProfileResponse UpdateProfile(string userProfileId, UpdateUserProfileOperationRequest request)
        {
            string resource = "gw-account-web/profile/{profileId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("profileId", userProfileId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // PUT to the same route that GetProfile reads, with the update request serialized as
            // the body.
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Put,request,null,true);
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }
            string responseContent = response.Content.ReadAsStringAsync().Result;
            var jsonDeserializerSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewUserProfileResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// View profile by user and profile type.
		///</summary>
        public virtual ViewUserProfileResponse ViewProfileByUserAndType(string userId, string profileType)
        {
            // Two placeholders, both filled from the same dictionary in one ReplaceUrlParameters
            // call.
            string resource = "gw-account-web/user/{userId}/profiles/{profileType}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();

            // Both keys are distinct, so Add cannot throw for a duplicate key here.
            _urlParameters.Add("userId", userId);
            _urlParameters.Add("profileType", profileType);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Get,null,null,true);
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }
            string responseContent = response.Content.ReadAsStringAsync().Result;
            var jsonDeserializerSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewUserProfileResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Check whether a user has at least one profile of the requested type, or not.
		///</summary>
        public virtual ViewUserProfileResponse HasProfileByUserAndType(string userId, string profileType)
        {
            // Unlike ViewProfileByUserAndType, this template has no `user/` segment after the
            // prefix, so the two methods target different routes even with identical arguments.
            string resource = "gw-account-web/{userId}/profiles/{profileType}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();

            _urlParameters.Add("userId", userId);
            _urlParameters.Add("profileType", profileType);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Get,null,null,true);
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }
            string responseContent = response.Content.ReadAsStringAsync().Result;
            var jsonDeserializerSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            // The answer comes back as a full ViewUserProfileResponse rather than a bool, so
            // callers read the result from that object.
            return JsonConvert.DeserializeObject<ViewUserProfileResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Request a list of default translation engines defined per service/model combination
		///</summary>
        public virtual ViewTranslationSystemsResponse GetTranslationSystems(TranslationSystemRequest request)
        {
	        // No placeholders; all filtering travels in the query built from the request object.
	        var resource = "gw-account-web/translation-systems";
	        // SerializeParameter turns the request into text that AppendToUrl adds to the route,
	        // so a GET can carry the criteria without a body.
	        resource = AppendToUrl(resource, SerializeParameter(request));
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Get,null,null,true);
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }
            string responseContent = response.Content.ReadAsStringAsync().Result;
            var jsonDeserializerSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewTranslationSystemsResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Request a list of developer profiles for a specific service
		///</summary>
        public virtual ViewDeveloperProfilesResponse GetDeveloperProfiles(DeveloperProfilesRequest req)
        {
	        // Follows the same query-string pattern as GetTranslationSystems, differing only in
	        // route and response type.
	        var resource = "gw-account-web/developer-profiles";
	        resource = AppendToUrl(resource, SerializeParameter(req));
			HttpResponseMessage response =  SendRequest(resource,HttpMethod.Get,null,null,true);
			if (!response.IsSuccessStatusCode)
			{
				HandleError(response);
			}
			string responseContent = response.Content.ReadAsStringAsync().Result;
			var jsonDeserializerSettings = new JsonSerializerSettings
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewDeveloperProfilesResponse>(responseContent, jsonDeserializerSettings);
		}

		///<summary>
		/// Request a list of language expertise profiles
		///</summary>
        public virtual ViewLanguageExpertiseResponse GetLanguageExpertise4TranslationSystems(GetLanguagesRequest getLanguagesRequest)
        {
	        // Same query-string pattern again; the request's fields decide which languages the
	        // gateway returns.
	        string resource = "gw-account-web/languages";
	        resource = AppendToUrl(resource, SerializeParameter(getLanguagesRequest));
			HttpResponseMessage response =  SendRequest(resource,HttpMethod.Get,null,null,true);
			if (!response.IsSuccessStatusCode)
			{
				HandleError(response);
			}
			string responseContent = response.Content.ReadAsStringAsync().Result;
			var jsonDeserializerSettings = new JsonSerializerSettings
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			// Deserialized into ViewLanguageExpertiseResponse with the same ignore settings as the
			// other calls.
			return JsonConvert.DeserializeObject<ViewLanguageExpertiseResponse>(responseContent, jsonDeserializerSettings);
		}

	}
}
