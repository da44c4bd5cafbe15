/*
 * Turns an ApiErrorResponse from the API client into a typed exception. HandleError branches on
 * the HTTP status code. The private handlers then inspect ErrorCode and the Details list through
 * three lookups, which match on Code alone, on Code and Name, or on Code, Name and Value. Checks
 * run in a fixed order and the first match throws, so reordering them changes which exception a
 * response produces. For 401 and 409 the shared context's SessionId is cleared before the throw.
 */
using System.Linq;
using System.Security.Authentication;
using Garletor.ApiClientSdk.Core.Models;
using Garletor.BestMatchService.Common.Exceptions;

namespace Garletor.BestMatchService.Common
{
	public class ApiClientErrorHandler
	{
		/// <summary>
		/// Shared API context, whose SessionId is reset on 401 and 409 responses.
		/// </summary>
		private readonly IApiContext _context;

		public ApiClientErrorHandler(IApiContext context) {
			_context = context;
		}

		/// <summary>
		/// Every branch ends in a throw except 403. A 403 whose Details carry a benefit entry for
		/// vertical, termbase or character makes it through HandleForbiddenStatus without a throw,
		/// and then this method returns normally.
		/// </summary>
		public void HandleError(ApiErrorResponse errorResponse)
		{
			switch(errorResponse.StatusCode)
			{
				case 401: // Unauthorized
					// Clearing here, before the handler runs, drops the session whichever
					// exception the 401 maps to.
					_context.SessionId = string.Empty;
					HandleUnauthorizedStatus(errorResponse);
					break;
				case 504: // Gateway Timeout
					throw new LanguageCloudException("MACHINE_TRANSLATION_GATEWAY_EXCEPTION", errorResponse.Message, StringResources.LanguageCloudError_GatewayException);
				case 403: // Forbidden
					HandleForbiddenStatus(errorResponse);
					break;
				case 409: // Conflict
					_context.SessionId = string.Empty;
					throw new AuthenticationException(errorResponse.Message); // Session was invalidated, sign in again
				default:
					HandleOtherStatusCodes(errorResponse);
					break;
			}
		}

		/// <summary>
		/// Checks run from most specific to least. For example, a detail with Code
		/// insufficient.authorization, Name benefit and Value studio fails the first two checks and
		/// throws with the ConnectionFailed message at the third.
		/// </summary>
		private void HandleForbiddenStatus(ApiErrorResponse response)
		{
			var details = FindExceptionDetails(response, "inactive.subscription");
			if (details != null)
			{
				throw new LanguageCloudSubscriptionInactiveException(response.Message, StringResources.LanguageCloudError_SubscriptionExpired);
			}
			
			details = FindExceptionDetailsAll(response, "insufficient.authorization", "subscription",  "missing");
			if (details != null)
			{
				throw new LanguageCloudException("insufficient.authorization", response.Message, StringResources.LanguageCloudError_SubscriptionNoPackages);
			}

			details = FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "studio" );
			if (details != null)
			{
				throw new LanguageCloudException("insufficient.authorization", response.Message, StringResources.LanguageCloudError_ConnectionFailed);
			}

			// Matches on Code and Name only, so a task detail with any Value gives an
			// authorization exception.
			details = FindExceptionDetailsCodeName(response, "insufficient.authorization", "task");
			if (details != null)
			{
				throw new LanguageCloudAuthorizationException(response.Message);
			}

			details = FindExceptionDetailsCodeName(response, "insufficient.authorization", "authorization");
			if (details != null)
			{
				throw new LanguageCloudException("insufficient.authorization", response.Message, StringResources.LanguageCloudError_Forbidden);
			}

			// The generic error is thrown only when none of the vertical, termbase or character
			// benefit details exists. If one does, the method returns without throwing.
			details = FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "vertical");
				if ((details == null) && ((FindExceptionDetailsAll( response, "insufficient.authorization", "benefit", "termbase")) == null) 
				&& ((FindExceptionDetailsAll( response,  "insufficient.authorization", "benefit", "character")) == null))
			{
				throw new LanguageCloudException(response.ErrorCode, response.Message, StringResources.LanguageCloudError_ConnectionFailed);
			}
		}

		private void HandleUnauthorizedStatus(ApiErrorResponse response)
		{
			// ErrorCode is compared with ordinal, case-sensitive equality. Any other code still
			// ends in a plain AuthenticationException below.
			if (response.ErrorCode.Equals("AUTHENTICATION_EXCEPTION"))
			{
				throw new LanguageCloudAuthenticationException();
			}

			if (response.ErrorCode.Equals("AUTHORIZATION_EXCEPTION")
				|| (response.ErrorCode.Equals("NOT_AUTHORIZED_EXCEPTION")))
			{
				throw new LanguageCloudAuthorizationException();
			}

			throw new AuthenticationException();
		}

		/// <summary>
		/// Detail-based checks come before the ErrorCode checks. A response with a limit.exceeded
		/// detail therefore throws that exception even if its ErrorCode is VALIDATION_EXCEPTION.
		/// </summary>
		private void HandleOtherStatusCodes(ApiErrorResponse response)
		{
			if(FindExceptionDetailsCodeName(response, "invalid", "resources") != null)
			{
				throw new LanguageCloudException("invalid", response.Message, StringResources.LanguageCloudError_NotResourcesValidToTranslate);
			}

			if(FindExceptionDetailsCodeName(response, "notFound", "engine") != null)
			{
				throw new LanguageCloudException("notFound", response.Message, StringResources.LanguageCloudError_EngineNotFound);
			}

			if(FindExceptionDetails(response, "limit.exceeded") != null)
			{
				throw new LanguageCloudLimitExceededException(response.Message, StringResources.LanguageCloudError_LimitExceeded);
			}

			if(FindExceptionDetails(response, "limit.reached") != null)
			{
				throw new LanguageCloudLimitReachedException(response.Message, StringResources.LanguageCloudError_LimitReached);
			}

			if(FindExceptionDetails(response, "translation.error") != null)
			{
				throw new LanguageCloudException(response.ErrorCode, response.Message, StringResources.LanguageCloudError_TranslationError);
			}

			if(FindExceptionDetails(response, "duplicate") != null)
			{
				throw new DuplicateEngineLabelException(response.Message, StringResources.LanguageCloudError_DuplicateEngineLabel);
			}

			if(FindExceptionDetails(response, "missingStudioLicense") != null)
			{
				throw new LanguageCloudNoSubscriptionException(response.Message, string.Empty);
			}

            if (FindExceptionDetails(response, "disabled") != null)
            {
                throw new FeedbackNotSupportedException(response.Message, StringResources.LanguageCloudError_FeedbackNotSupported);
            } 
            
            if(response.ErrorCode.Equals("ENTITY_NOT_FOUND_EXCEPTION"))
			{
				throw new LanguageCloudEntityException(response.ErrorCode, response.Message, response.Message);
			}

			if (response.ErrorCode.Equals("VALIDATION_EXCEPTION"))
			{
				throw new LanguageCloudValidationException(response.Message, StringResources.LanguageCloudError_ValidationError);
			}

			if (response.ErrorCode.Equals("MACHINE_TRANSLATION_GATEWAY_EXCEPTION"))
			{
				throw new LanguageCloudGatewayException(response.Message, StringResources.LanguageCloudEror_MachineTranslationError);
			}

			// Fallback when nothing matched, keeping the server's ErrorCode and Message.
			throw new LanguageCloudException(response.ErrorCode, response.Message, StringResources.LanguageCloudError_ConnectionFailed);
		}

		/// <summary>
		/// Returns null when Details is null or holds no entry with this Code, and callers treat
		/// null as no match.
		/// </summary>
		private Details FindExceptionDetails(ApiErrorResponse response, string code)
		{
			return response.Details?.FirstOrDefault(d => d.Code == code);
		}

		private Details FindExceptionDetailsAll(ApiErrorResponse response, string code, string name, string value)
		{
			return response.Details?.FirstOrDefault(d => d.Code == code && d.Name == name && d.Value == value);
		}

		private Details FindExceptionDetailsCodeName(ApiErrorResponse response, string code, string name)
		{
			return response.Details?.FirstOrDefault(d => d.Code == code && d.Name == name);
		}
	}
}
