/*
 * Base for Language Cloud API clients: subclasses call SendRequest to build, authenticate and send
 * a request, then HandleError to turn a failed response into typed exceptions. SendRequest joins
 * the configured login URL with the path, appends a tenant query parameter, and sends through a
 * fresh HttpClient wrapped in a ConnectivityHandler. HandleError parses the error body and
 * dispatches by status code, and Forbidden responses are matched against a chain of error-detail
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Text;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Garletor.BestMatchService.Common;
using Garletor.BestMatchService.Common.DelegatingHandlers;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.IdentityApi;
using Garletor.LanguageCloud.TerminologyProvider.Authentication.Exceptions;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Properties;
using Garletor.LanguageCloud.TerminologyProvider.Service;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration
{
	public abstract class AbstractApiClient
	{
		private ILanguageCloudIdentityApi _identity;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger<AbstractApiClient> _logger;
		private readonly IStudio _studio;
		private readonly INetworkConnectionChecker _networkConnectionChecker;
		protected readonly IProjectSettings ProjectSettings;
		/// <summary>
		/// Ignores default and null values; it is offered to subclasses and is not what
		/// CreateRequestMessage uses for request bodies, which keeps them.
		/// </summary>
		protected readonly JsonSerializerSettings _defaultJsonSerializerSettings = new JsonSerializerSettings
		{
			DefaultValueHandling = DefaultValueHandling.Ignore,
			NullValueHandling = NullValueHandling.Ignore
		};

		protected AbstractApiClient(IProjectSettings projectSettings, ILogger<AbstractApiClient> logger,
			IStudio studio, IEventAggregator eventAggregator, INetworkConnectionChecker networkConnectionChecker)
		{
			ProjectSettings = projectSettings;
			_logger = logger;
			_studio = studio;
			_eventAggregator = eventAggregator;
			_networkConnectionChecker = networkConnectionChecker;
		}

		/// <summary>
		/// Falls back to the shared LanguageCloudIdentityApi instance until a value is assigned;
		/// assigning null restores the fallback.
		/// </summary>
		protected ILanguageCloudIdentityApi Identity
		{
			get => _identity ?? LanguageCloudIdentityApi.Instance;
			set => _identity = value;
		}

		/// <summary>
		/// Built anew for each send attempt; EnsureValidConnection is called on the identity before
		/// the token and application key are read below.
		/// </summary>
		private HttpRequestMessage CreateRequestMessage(string requestUri, HttpMethod method, object content,
			Dictionary<string, string> headers, bool requiresAuth)
		{
			HttpRequestMessage message = new HttpRequestMessage(method, requestUri);
			Identity.EnsureValidConnection();
			if(content != null)
			{
				// HttpContent passes through as is; any other object becomes camel-case JSON with
				// nulls and default values kept, so a field set to 0 or null is still sent.
				if(content is HttpContent httpContent)
				{
					message.Content = httpContent;
				}
				else
				{
					var jsonSerializerSettings = new JsonSerializerSettings
					{
						ContractResolver = new CamelCasePropertyNamesContractResolver(),
						DefaultValueHandling = DefaultValueHandling.Include,
						NullValueHandling = NullValueHandling.Include
					};
					String serializedObject = JsonConvert.SerializeObject(content, jsonSerializerSettings);
					message.Content = new StringContent(serializedObject, new UTF8Encoding(), "application/json");
				}
			}
		
			// The bearer header is set only when a token exists; the Tracking header gets the
			// application key entry when one is present plus the fixed applicationInstance entry,
			// so it can carry two values.
			if(requiresAuth)
			{
				if(!string.IsNullOrEmpty(Identity.AccessToken))
				{
					message.Headers.Authorization = new AuthenticationHeaderValue("bearer", Identity.AccessToken);
				}

				if(!string.IsNullOrEmpty(Identity.StudioApplicationKey))
				{
					string trackingEntry = "applicationKey=" + Identity.StudioApplicationKey + " ";
					message.Headers.Add("Tracking", trackingEntry);
				}
				string instance = "applicationInstance=LC_Studio_Terminology_provider";
				message.Headers.Add("Tracking", instance);
			}

			// Caller headers are added last through the request header collection, which does not
			// accept content headers such as Content-Type.
			if(headers != null)
			{
				foreach(var headerName in headers.Keys)
				{
					message.Headers.Add(headerName, headers[headerName]);
				}
			}
			return message;
		}

		protected HttpResponseMessage SendRequest(string path, HttpMethod method)
		{
			return SendRequest(path, method, null, LanguageCloudIdentityApi.Instance.ActiveTenantId);
		}

		protected HttpResponseMessage SendRequest(string path, HttpMethod method, object content, Dictionary<string, string> headers = null, bool requiresAuth = true)
		{
			return SendRequest(path, method, content, Identity.ActiveTenantId, headers, requiresAuth);
		}

		protected HttpResponseMessage SendRequest(string path, HttpMethod method, object content, string tenant, Dictionary<string, string> headers = null, bool requiresAuth = true)
		{
			// A null tenant falls back to the singleton's active tenant; an empty or whitespace
			// tenant is kept and later skipped by AppendTenantToUrl.
			tenant = tenant ?? LanguageCloudIdentityApi.Instance.ActiveTenantId;
			var loggerFactory = LogProvider.GetLoggerFactory();
			// A new handler chain is created for each call, and disposing the HttpClient at the
			// end of the using block disposes it as well.
			var connectivityHandler = new ConnectivityHandler(loggerFactory.CreateLogger<ConnectivityHandler>(), _studio.NetworkConnectivity, _eventAggregator,
				_networkConnectionChecker, new ExceptionDecoder())
			{ InnerHandler = new HttpClientHandler() };
			 
			using (var httpClient = new HttpClient(connectivityHandler))
			{
				string apiRoot = ApiRoot(path);
				string requestUri = apiRoot + path;
				requestUri = AppendTenantToUrl(requestUri, tenant);
				HttpRequestMessage message = CreateRequestMessage(requestUri, method, content, headers, requiresAuth);
				HttpResponseMessage response = httpClient.SendAsync(message)
					.Result;
				// A 502 Bad Gateway is retried up to three more times with a freshly built
				// message, because a sent HttpRequestMessage cannot be sent again; the last
				// response is returned whatever its status.
				for(int i = 0; i < 3; i++)
				{
					if(response.StatusCode != System.Net.HttpStatusCode.BadGateway)
					{
						break;
					}
					message = CreateRequestMessage(requestUri, method, content, headers, requiresAuth);
					response = httpClient.SendAsync(message).Result;
				}

				return response;
			}
		}

		/// <summary>
		/// Joins the login URL and the path with exactly one slash: when the root ends in / and the
		/// path starts with /, the root loses its slash; when neither has one, one is added;
		/// otherwise the root is unchanged.
		/// </summary>
		private static string ApiRoot(string path)
		{
			string url = UrlsConfig.Config.LoginUrl;
			if(!url.EndsWith("/") && !path.StartsWith("/"))
				url = url + "/";
			else if(url.EndsWith("/") && path.StartsWith("/"))
				url = url.Substring(0, url.Length - 1);
			return url;
		}

		/// <summary>
		/// Does nothing on success. Otherwise a body that fails to parse, or parses to null for any
		/// status but 401, becomes a LanguageCloudException with the status name. A 401 becomes
		/// AuthenticationException using the body message or the reason phrase; 403 and every other
		/// status go to their own handlers.
		/// </summary>
		protected void HandleError(HttpResponseMessage response)
		{
			if(!response.IsSuccessStatusCode)
			{
				string content = response.Content.ReadAsStringAsync().Result;
				ExceptionResponse exceptionResponse;
				try
				{
					exceptionResponse = JsonConvert.DeserializeObject<ExceptionResponse>(content);
				}
				catch(Exception e)
				{
					_logger.LogError(e, "Error during response deserialization");
					var statusCode = response.StatusCode;
					throw new LanguageCloudException(statusCode.ToString(), response.ReasonPhrase,
						Resources.LanguageCloudError_ConnectionFailed);
				}
				
				// An empty body deserializes to null, so 401 is the only status that reaches the
				// switch without an ExceptionResponse, and the Forbidden and default handlers can
				// dereference it.
				if(exceptionResponse == null && response.StatusCode != System.Net.HttpStatusCode.Unauthorized)
				{
					throw new LanguageCloudException(response.StatusCode.ToString(), response.ReasonPhrase,
						Resources.LanguageCloudError_ConnectionFailed);
				}
				switch(response.StatusCode)
				{
					case System.Net.HttpStatusCode.Unauthorized:
						throw new AuthenticationException(exceptionResponse?.Message ?? response.ReasonPhrase);
					case System.Net.HttpStatusCode.Forbidden:
						HandleForbiddenStatus(exceptionResponse);
						break;
					default:
						HandleOtherStatusCodes(exceptionResponse);
						break;
				}
			}
		}

		/// <summary>
		/// Example: tenant " 123 " trims to 123 and becomes LC-123; a URL already holding ? gets
		/// &amp;tenant=LC-123, and any other URL gets ?tenant=LC-123. A tenant that already starts
		/// with LC- is not prefixed again.
		/// </summary>
		private static string AppendTenantToUrl(string url, string tenant)
		{
			if(tenant == null)
				return url;
			tenant = tenant.Trim();
			if(string.IsNullOrEmpty(tenant))
				return url;
			if(!tenant.StartsWith("LC-"))
				tenant = "LC-" + tenant;
			return url + (url.Contains("?") ? "&" : "?") + "tenant=" + tenant;
		}

		/// <summary>
		/// Checks run in this order and the first match throws. If details for a vertical or
		/// character benefit are found, the method returns without throwing, so HandleError also
		/// returns normally for that 403; any other unmatched 403 throws a generic
		/// LanguageCloudException.
		/// </summary>
		private void HandleForbiddenStatus(ExceptionResponse response)
		{
			LogException(response);
			var exceptionResponseDetails = response.FindExceptionDetails("inactive.subscription");
			if(exceptionResponseDetails != null)
			{
				throw new LanguageCloudSubscriptionInactiveException(
					response.Message,
					Resources.LanguageCloudError_SubscriptionExpired);
			}

			exceptionResponseDetails = response.FindExceptionDetailsAll("insufficient.authorization", "benefit",
				"studio");
			if(exceptionResponseDetails != null)
			{
				throw new LanguageCloudException(
					"insufficient.authorization",
					response.Message,
					Resources.LanguageCloudError_ConnectionFailed);
			}
			// HandleBenefitRemovedException always throws, so the later checks are reached only
			// when this pair is not found.
			exceptionResponseDetails = response.FindExceptionDetailsAll("insufficient.authorization", "termbase");
			if(exceptionResponseDetails != null)
			{
				HandleBenefitRemovedException(response, exceptionResponseDetails);
			}

			exceptionResponseDetails = response.FindExceptionDetailsAll("quota.reached", "entitlement",
				"termbase_concurrent_session");
			if(exceptionResponseDetails != null)
			{
				throw new QuotaReachedException();
			}

			exceptionResponseDetails = response.FindLinguisticLookupForbiddenExceptionDetails();
			if(exceptionResponseDetails != null)
			{
				throw new LanguageCloudLinguisticLookupForbiddenException(response.Message);
			}

			exceptionResponseDetails = response.FindExceptionDetailsAll("insufficient.authorization", "benefit",
				"termbase");
			if(exceptionResponseDetails != null)
			{
				throw new LanguageCloudException(
					response.ErrorCode,
					response.Message,
					Resources.LanguageCloudError_ConnectionFailed);
			}

			exceptionResponseDetails = response.FindExceptionDetailsAll("insufficient.authorization", "benefit",
				"vertical");
			if(exceptionResponseDetails == null)
			{
				exceptionResponseDetails = response.FindExceptionDetailsAll("insufficient.authorization", "benefit",
					"character");
				if(exceptionResponseDetails == null)
				{
					throw new LanguageCloudException(response.ErrorCode, response.Message,
						Resources.LanguageCloudError_ConnectionFailed);
				}
			}
		}

		/// <summary>
		/// Puts detail.Value in place of %s in the message and logs it only if that value is not
		/// already among the revoked termbases. It then removes that termbase from the project
		/// settings and always throws with the built message.
		/// </summary>
		private void HandleBenefitRemovedException(ExceptionResponse response, ExceptionResponseDetails detail)
		{
			IProviderSettings providerSettings = SettingsStorage.Instance.GetProviderSettings();
			var message = Resources.ProviderError_TermbaseNotAvailableAnymore.Replace("%s", detail.Value);
			if(!providerSettings.RevokedTermbases.Contains(detail.Value))
			{
				_logger.LogError(message);
			}

			ProjectSettings.RemoveTermbase(detail.Value);
			throw new LanguageCloudException(response.ErrorCode, response.Message, message);
		}

		private void HandleOtherStatusCodes(ExceptionResponse response)
		{
			LogException(response);
			throw new LanguageCloudException(
				response.ErrorCode,
				response.Message,
				Resources.LanguageCloudError_ConnectionFailed);
		}

		/// <summary>
		/// The log line includes the signed-in user's email and the response's string form.
		/// </summary>
		private void LogException(ExceptionResponse response)
		{
			var message = $"User {LanguageCloudIdentityApi.Instance.LanguageCloudCredential.Email} caused exception: {response}";
			_logger.LogError(message);
		}
	}
}
