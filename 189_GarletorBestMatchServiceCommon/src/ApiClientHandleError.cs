/*
 * Turns a failed HTTP response from a language cloud API into a specific thrown exception. The
 * constructor binds one response and a shared context, and HandleError picks a handler from the
 * status code. Forbidden and other statuses go through ordered chains that search the error body's
 * Details list by code, name and value, and the first match decides the exception. Unauthorized
 * and Conflict also blank the context's SessionId first. Every path ends in a throw except a
 * Forbidden response carrying a vertical, termbase or character benefit detail, which returns
 * normally.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Authentication;
using Garletor.BestMatchService.Common.Exceptions;

namespace Garletor.BestMatchService.Common
{
    /// <summary>
    /// Each instance serves a single response, so a new one is needed per failed call.
    /// </summary>
    public class ApiClientHandleError
    {
        private HttpResponseMessage _response;
        /// <summary>
        /// Shared context whose SessionId this class may overwrite with an empty string.
        /// </summary>
        private IApiContext _context;

        public ApiClientHandleError(HttpResponseMessage response, IApiContext context)
        {
            _response = response;
            _context = context;
        }

        /// <summary>
        /// The status code comes from the stored response, while ex supplies the message,
        /// CodeForError and Details used to choose and fill the exception.
        /// </summary>
        public void HandleError(ExceptionResponse ex)
        {
            switch (_response.StatusCode)           
            {
                case HttpStatusCode.Unauthorized:
                    
                    // SessionId is cleared before the sub-handler throws, so the change stays on
                    // the context even though the call ends in an exception.
                    _context.SessionId = string.Empty;
                    HandleUnauthorizedStatus(ex);                   
                    break;
                case HttpStatusCode.GatewayTimeout:
                    // Any gateway timeout gets this fixed code, whatever the body says.
                    throw new LanguageCloudException("MACHINE_TRANSLATION_GATEWAY_EXCEPTION", ex.Message, StringResources.LanguageCloudError_GatewayException);
                case HttpStatusCode.Forbidden:
                    HandleForbiddenStatus(ex);                    
                    break;
                case HttpStatusCode.Conflict:
                    _context.SessionId = string.Empty;
                    // Conflict also clears the session but raises the framework
                    // AuthenticationException with the server's message.
                    throw new AuthenticationException(ex.Message);
                default:
                    HandleOtherStatusCodes(ex);
                    break;
            }
        }

        private void HandleForbiddenStatus(ExceptionResponse response)
        {
            // Checks run in order and the first match wins, so inactive.subscription, matched on
            // code alone, takes precedence over every insufficient.authorization detail.
            var ed = FindExceptionDetails(response, "inactive.subscription");
            if (ed != null)
            {
                throw new LanguageCloudSubscriptionInactiveException(response.Message, StringResources.LanguageCloudError_SubscriptionExpired);
            }

            ed = FindExceptionDetailsAll(response, "insufficient.authorization", "subscription", "missing");
            if (ed != null)
            {
                throw new LanguageCloudException("insufficient.authorization", response.Message, StringResources.LanguageCloudError_SubscriptionNoPackages);
            }
            
            ed = FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "adaptive_engine");
            if (ed != null)
            {
                throw new LanguageCloudException("insufficient.authorization", response.Message, StringResources.LanguageCloudError_NoAdaptiveEngines);
            }

            ed = FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "studio");
            if (ed != null)
            {
                throw new LanguageCloudException("insufficient.authorization", response.Message, StringResources.LanguageCloudError_ConnectionFailed);
            }

            // Unlike the checks above, the task detail is matched on code and name only, so any
            // value qualifies.
            ed = FindExceptionDetailsCodeName(response, "insufficient.authorization", "task");
            if (ed != null)
            {
                throw new LanguageCloudAuthorizationException(response.Message);
            }

            // A vertical, termbase or character benefit detail throws nothing and HandleError
            // returns normally; only when none of the three is present is the generic
            // connection-failed exception thrown.
            ed = FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "vertical");
            if (ed == null)
            {
                ed = FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "termbase");
                if (ed == null)
                {
                    ed = FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "character");
                    if (ed == null)
                    {
                        throw new LanguageCloudException(response.CodeForError, response.Message, StringResources.LanguageCloudError_ConnectionFailed);
                    }

                }
            }
        }

        private void HandleUnauthorizedStatus(ExceptionResponse response)
        {
            // String.Equals here is an ordinal, case-sensitive comparison, so a differently cased
            // code falls through to the later checks.
            if (response.CodeForError.Equals("AUTHENTICATION_EXCEPTION"))
            {
                throw new LanguageCloudAuthenticationException();
            }

            if ((response.CodeForError.Equals("AUTHORIZATION_EXCEPTION")) ||
                        (response.CodeForError.Equals("NOT_AUTHORIZED_EXCEPTION")))
            {
                throw new LanguageCloudAuthorizationException();
            }

            // Any other 401 code ends in the framework AuthenticationException with no message.
            throw new AuthenticationException();
        }

        private void HandleOtherStatusCodes(ExceptionResponse response)
        {
            // Detail checks come before the CodeForError checks. For example, a response with
            // CodeForError VALIDATION_EXCEPTION that also has a duplicate detail throws
            // DuplicateEngineLabelException.
            if (FindExceptionDetailsCodeName(response, "invalid", "resources") != null)
            {
                throw new LanguageCloudException("invalid", response.Message, StringResources.LanguageCloudError_NotResourcesValidToTranslate);
            }           

            if (FindExceptionDetailsCodeName(response, "notFound", "engine") != null)
            {
                throw new LanguageCloudException("notFound", response.Message, StringResources.LanguageCloudError_EngineNotFound);
            }
            
            if (FindExceptionDetails(response, "limit.exceeded") != null)
            {
                throw new LanguageCloudLimitExceededException(response.Message, StringResources.LanguageCloudError_LimitExceeded);
            }
            
            if (FindExceptionDetails(response, "limit.reached") != null)
            {
                throw new LanguageCloudLimitReachedException(response.Message, StringResources.LanguageCloudError_LimitReached);
            }
            
            if (FindExceptionDetails(response, "translation.error") != null)
            {
                throw new LanguageCloudException(response.CodeForError, response.Message, StringResources.LanguageCloudError_TranslationError);
            }
            
            if (FindExceptionDetails(response, "duplicate") != null)
            {
                throw new DuplicateEngineLabelException(response.Message, StringResources.LanguageCloudError_DuplicateEngineLabel);
            }
            
            if (FindExceptionDetails(response, "missingStudioLicense") != null)
            {
                // This exception gets an empty string, not a resource text.
                throw new LanguageCloudNoSubscriptionException(response.Message, string.Empty);
            }
            
            if (FindExceptionDetails(response, "disabled") != null)
            {
                throw new FeedbackNotSupportedException(response.Message, StringResources.LanguageCloudError_FeedbackNotSupported);
            }
            
            if (response.CodeForError.Equals("ENTITY_NOT_FOUND_EXCEPTION"))
            {
                // The server message is passed both as the message and as the display text.
                throw new LanguageCloudEntityException("ENTITY_NOT_FOUND_EXCEPTION", response.Message, response.Message);               
            }
            
            if (response.CodeForError.Equals("VALIDATION_EXCEPTION"))
            {
                throw new LanguageCloudValidationException(response.Message, StringResources.LanguageCloudError_ValidationError);
               
            }

            if (response.CodeForError.Equals("MACHINE_TRANSLATION_GATEWAY_EXCEPTION"))
            {
                throw new LanguageCloudGatewayException(response.Message, StringResources.LanguageCloudEror_MachineTranslationError);
               
            }
            // Fallback for any response that matched nothing above, so this method never returns
            // normally.
            throw new LanguageCloudException(response.CodeForError, response.Message, StringResources.LanguageCloudError_ConnectionFailed);
        }

        /// <summary>
        /// Returns null when Details is null or has no entry with this code, otherwise the first
        /// match in list order; codes must be exactly equal.
        /// </summary>
        private ExceptionResponseDetails FindExceptionDetails(ExceptionResponse response, string code)
        {
            var details = response.Details;

            if (details == null)
            {
                return null;
            }

            return details.FirstOrDefault(d => d.Code == code);
        }

        /// <summary>
        /// Matches only when code, name and value are all exactly equal, so a detail with the right
        /// code but another value is skipped.
        /// </summary>
        private ExceptionResponseDetails FindExceptionDetailsAll(ExceptionResponse response, string code, string name, string value)
        {
            var details = response.Details;

            if (details == null)
            {
                return null;
            }

            return details.FirstOrDefault(d =>  d.Code == code && d.Name == name && d.Value == value);
        }

        /// <summary>
        /// Like FindExceptionDetailsAll but without the value check, so it matches a wider set of
        /// details.
        /// </summary>
        private ExceptionResponseDetails FindExceptionDetailsCodeName(ExceptionResponse response, string code, string name)
        {
            var details = response.Details;

            if (details == null)
            {
                return null;
            }

            return details.FirstOrDefault(d => d.Code == code && d.Name == name);
        }	
    }
}
