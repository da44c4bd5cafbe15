/*
 * Turns exceptions from the API client into CloudError values, or into null when no error should
 * be reported. GetError logs the exception, unwraps an AggregateException to its first inner
 * exception, and hands the result to GetErrorFromException. That method gives connection failures
 * a fixed error, maps ApiClientException status codes to codes and string resources, and returns
 * null for every other exception type. The optional validation parser is supplied only by the
 * second constructor, and it takes over 422 responses.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.Core.Models;
using Garletor.ApiClientSdk.StudioBFF;

namespace Garletor.BestMatchService.Common
{
    public class CloudExceptionParser : ICloudExceptionParser
    {
        private readonly ILogger _log;
        private readonly ICloudValidationExceptionParser _cloudValidationExceptionParser;

        /// <summary>
        /// Leaves the validation parser null, so 422 responses get the generic validation error.
        /// </summary>
        public CloudExceptionParser(ILogger log)
        {
            _log = log;
        }

        public CloudExceptionParser(ILogger log, ICloudValidationExceptionParser cloudValidationExceptionParser)
        {
            _log = log;
            _cloudValidationExceptionParser = cloudValidationExceptionParser;
        }

        public CloudError GetError(Exception exception)
        {
            _log.LogError(exception, exception.Message);

            // Only InnerException is examined, which for an AggregateException is its first inner
            // exception; any further inner exceptions are not mapped.
            if (exception is AggregateException)
            {
                return GetErrorFromException(exception.InnerException);
            }

            return GetErrorFromException(exception);
        }

        private CloudError GetErrorFromException(Exception exception)
        {
            _log.LogError(exception, exception.Message);

            // if we have a connection exception return a general error
            if (exception is ApiConnectionException)
            {
                return new CloudError
                {
                    Code = "ErrorCodeConnectionFailed",
                    Message = StringResources.LanguageCloudError_ConnectionError
                };
            }

            // Any exception that is neither a connection failure nor an ApiClientException falls
            // through to the final null.
            var apiException = exception as ApiClientException;

            if (apiException != null)
            {  
                // The status is compared as an int so that plain numbers such as 420, 422 and 429
                // can sit beside the HttpStatusCode members. A status matching no case, for
                // example 418, leaves the switch and yields ErrorCodeUnknown.
                switch ((int?)apiException.StatusCode)
                {
                    case (int)HttpStatusCode.BadRequest:
                        return new CloudError
                        {
                            Code = "ErrorCodeBadRequest",
                            Message = "ErrorCodeBadRequest"
                        };
                    case (int)HttpStatusCode.Unauthorized:
                        return new CloudError
                        {
                            Code = "ErrorCodeUnauthorized",
                            Message = StringResources.LanguageCloudError_Unauthorized
                        };
                    case (int)HttpStatusCode.Forbidden:
                        // A 403 caused by the concurrent-access quota yields null instead of
                        // ErrorCodeForbidden, and any other 403 yields the forbidden error.
                        if (IsConcurrentAccesException(apiException))
                            return null;
                        
                        return new CloudError
                        {
                            Code = "ErrorCodeForbidden",
                            Message = StringResources.LanguageCloudError_Forbidden
                        };
                    case (int)HttpStatusCode.NotFound:
                        return new CloudError
                        {
                            Code = "ErrorCodeNotFound",
                            Message = StringResources.LanguageCloudError_NotFound
                        };
                    case (int)HttpStatusCode.Conflict:
                        return new CloudError
                        {
                            Code = "ErrorCodeConflict",
                            Message = "ErrorCodeConflict"
                        };
                    // 414, 429, 502, 503 and 504 all give null, so no CloudError is produced for
                    // them.
                    case (int)HttpStatusCode.RequestUriTooLong:
                    case 429:
                    case (int)HttpStatusCode.BadGateway:
                    case (int)HttpStatusCode.ServiceUnavailable:
                    case (int)HttpStatusCode.GatewayTimeout:
                        return null;
                    case 420:
                        return new CloudError
                        {
                            Code = "ErrorCodeFlowException",
                            Message = StringResources.LanguageCloudError_General
                        };
                    case 422:
                        // Without a validation parser, as after the one-argument constructor, a
                        // 422 gets the generic validation error; otherwise the parser builds the
                        // error from the full exception.
                        if (_cloudValidationExceptionParser == null)
                        {
                            return new CloudError
                            {
                                Code = "ErrorCodeValidation",
                                Message = StringResources.LanguageCloudError_Validation
                            };
                        }

                        return _cloudValidationExceptionParser.GetError(apiException);
                    case (int)HttpStatusCode.InternalServerError:
                        return new CloudError
                        {
                            Code = "ErrorCodeInternalServerError",
                            Message = "ErrorCodeInternalServerError"
                        };
                }

                // If we didn't get any handled status code, the issue is general and we give a general error message
                return new CloudError
                {
                    Code = "ErrorCodeUnknown",
                    Message = StringResources.LanguageCloudError_General
                };
            }

            // If we are here, the exception is not a Cloud Exception, but an ordinary .NET exception
            return null;
        }

        /// <summary>
        /// True only when the API error carries details and at least one detail matches code
        /// quota.reached, name entitlement and value CONCURRENT_ACCESS; a null Details list gives
        /// false.
        /// </summary>
        private bool IsConcurrentAccesException(ApiClientException exception)
        {
            return exception.ApiError.Details != null && exception.ApiError.Details.Any(
                errorDetail => errorDetail.Code == "quota.reached" && errorDetail.Name == "entitlement" &&
                               errorDetail.Value == "CONCURRENT_ACCESS");
        }
    }
}
