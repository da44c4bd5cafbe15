/*
 * Maps an exception from an API call to a CloudError with a code and a message to show, or to null
 * when no error should be shown. An AggregateException is unwrapped to its inner exception first.
 * Connection failures and API client exceptions are mapped by HTTP status, and any other exception
 * type yields null. Status 422 goes to the validation parser when the two-argument constructor
 * supplied one.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Core.Exceptions;

namespace Garletor.BestMatchServiceStudioIntegration.Common;

public class CloudExceptionParser : ICloudExceptionParser
{
    private readonly ILogger _log;
    /// <summary>
    /// Null when the one-argument constructor is used. A 422 then gets the generic validation
    /// error.
    /// </summary>
    private readonly ICloudValidationExceptionParser _cloudValidationExceptionParser;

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
        if (exception is AggregateException)
        {
            // Only InnerException is mapped, which is the first of the aggregate's inner
            // exceptions; the others are not looked at.
            return GetErrorFromException(exception.InnerException);
        }
        return GetErrorFromException(exception);
    }

    private CloudError GetErrorFromException(Exception exception)
    {
        _log.LogError(exception, exception.Message);
        if (exception is ApiConnectionException)
        {
            return new CloudError { Code = "ErrorCodeConnectionFailed", Message = StringResources.LanguageCloudError_ConnectionError };
        }

        if (exception is ApiClientException apiClientException)
        {
            // The status is cast to a nullable int, so a missing status falls to the default case
            // and gives ErrorCodeUnknown.
            switch ((int?)apiClientException.StatusCode)
            {
                case 400:
                    return new CloudError { Code = "ErrorCodeBadRequest", Message = "ErrorCodeBadRequest" };
                case 401:
                    return new CloudError { Code = "ErrorCodeUnauthorized", Message = StringResources.LanguageCloudError_Unauthorized };
                case 403:
                    // A 403 caused by the concurrent access quota returns null, so no forbidden
                    // error is shown for it. Every other 403 gets ErrorCodeForbidden.
                    if (IsConcurrentAccesException(apiClientException))
                    {
                        return null;
                    }
                    return new CloudError { Code = "ErrorCodeForbidden", Message = StringResources.LanguageCloudError_Forbidden };
                case 404:
                    return new CloudError { Code = "ErrorCodeNotFound", Message = StringResources.LanguageCloudError_NotFound };
                case 409:
                    return new CloudError { Code = "ErrorCodeConflict", Message = "ErrorCodeConflict" };
                // These statuses, e.g. 429 or 503, return null, as do concurrent access 403s and
                // exceptions that are not from the API. Callers must handle a null result.
                case 414 or 429 or 502 or 503 or 504:
                    return null;
                case 420:
                    return new CloudError { Code = "ErrorCodeFlowException", Message = StringResources.LanguageCloudError_General };
                case 422:
                    if (_cloudValidationExceptionParser == null)
                    {
                        return new CloudError { Code = "ErrorCodeValidation", Message = StringResources.LanguageCloudError_Validation };
                    }
                    return _cloudValidationExceptionParser.GetError(apiClientException);
                case 500:
                    return new CloudError { Code = "ErrorCodeInternalServerError", Message = "ErrorCodeInternalServerError" };
                default:
                    return new CloudError { Code = "ErrorCodeUnknown", Message = StringResources.LanguageCloudError_General };
            }
        }

        return null;
    }

    private bool IsConcurrentAccesException(ApiClientException exception)
    {
        if (exception.ApiError.Details != null)
        {
            // True only when a single detail has code quota.reached, name entitlement and value
            // CONCURRENT_ACCESS together. Missing details give false.
            return exception.ApiError.Details.Any(errorDetail =>
                        errorDetail.Code == "quota.reached" &&
                        errorDetail.Name == "entitlement" &&
                        errorDetail.Value == "CONCURRENT_ACCESS");
        }

        return false;
    }
}
