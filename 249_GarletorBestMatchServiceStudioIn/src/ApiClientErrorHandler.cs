/*
 * Turns an API error response into a typed exception, chosen first by HTTP status and then by the
 * detail entries the response carries. A 401 is matched on fixed error codes and a 403 on detail
 * entries. A 409 becomes an AuthenticationException. Any other status goes through a list of
 * detail codes and then a list of error codes. The first match throws, so the order of checks
 * decides which exception wins when a response carries several details. Every lookup treats a
 * response with no Details as no match.
 */
using System.Linq;
using System.Security.Authentication;
using Garletor.ApiClientSdk.Core.Models;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using DuplicateEngineLabelException = Garletor.BestMatchServiceStudioIntegration.Common.Exceptions.DuplicateEngineLabelException;

namespace Garletor.BestMatchServiceStudioIntegration.Common;

public class ApiClientErrorHandler
{
    public void HandleError(ApiErrorResponse errorResponse)
    {
        switch (errorResponse.StatusCode)
        {
            case 401:
                HandleUnauthorizedStatus(errorResponse);
                break;
            case 403:
                HandleForbiddenStatus(errorResponse);
                break;
            case 409:
                throw new AuthenticationException(errorResponse.Message);
            default:
                HandleOtherStatusCodes(errorResponse);
                break;
        }
    }

    private void HandleForbiddenStatus(ApiErrorResponse response)
    {
        // The checks run from the most specific detail to the most general. For example, a detail
        // with code insufficient.authorization and name task is caught by the task check, whatever
        // its value, before the general authorization check is reached.
        var details = FindExceptionDetails(response, "inactive.subscription");

        if (details != null)
        {
            throw new LanguageCloudSubscriptionInactiveException(response.Message, StringResources.LanguageCloudError_SubscriptionExpired);
        }

        details = FindExceptionDetailsAll(response, "insufficient.authorization", "subscription", "missing");

        if (details != null)
        {
            throw new LanguageCloudException("insufficient.authorization", response.Message, StringResources.LanguageCloudError_SubscriptionNoPackages);
        }

        details = FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "studio");

        if (details != null)
        {
            throw new LanguageCloudException("insufficient.authorization", response.Message, StringResources.LanguageCloudError_ConnectionFailed);
        }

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

        // Benefit details for vertical, termbase or character are the only 403 case that leaves
        // this method without throwing, and HandleError then returns normally. A 403 that matches
        // none of the checks above throws a connection failed error carrying the response's own
        // error code.
        details = FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "vertical") ??
                  FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "termbase") ??
                  FindExceptionDetailsAll(response, "insufficient.authorization", "benefit", "character");
        if (details == null)
        {
            throw new LanguageCloudException(response.ErrorCode, response.Message, StringResources.LanguageCloudError_ConnectionFailed);
        }
    }

    private static void ThrowErrorBasedOnErrorCode(ApiErrorResponse response)
    {
        // With no error code, none of the code checks can match, so the method returns and the
        // caller throws its general exception.
        if (response.ErrorCode == null)
        {
            return;
        }

        // Codes are compared exactly and case-sensitively. The last check is the exception: it
        // lower-cases the code and accepts any code that contains timeout, e.g. GATEWAY_TIMEOUT.
        if (response.ErrorCode.Equals("ENTITY_NOT_FOUND_EXCEPTION"))
        {
            throw new LanguageCloudEntityException("ENTITY_NOT_FOUND_EXCEPTION", response.Message, response.Message);
        }

        if (response.ErrorCode.Equals("VALIDATION_EXCEPTION"))
        {
            throw new LanguageCloudValidationException(response.Message, StringResources.LanguageCloudError_ValidationError);
        }

        if (response.ErrorCode.Equals("MACHINE_TRANSLATION_GATEWAY_EXCEPTION"))
        {
            throw new LanguageCloudGatewayException(response.Message, StringResources.LanguageCloudEror_MachineTranslationError);
        }

        if (response.ErrorCode.ToLower().Contains("timeout"))
        {
            throw new LanguageCloudGatewayException(response.Message, StringResources.LanguageCloudError_GatewayException);
        }
    }

    private void HandleUnauthorizedStatus(ApiErrorResponse response)
    {
        // A 401 always throws. The two known code groups map to specific exceptions, and any other
        // or missing code falls back to AuthenticationException. Calling Equals on the constant
        // keeps a null ErrorCode from throwing here.
        if ("AUTHENTICATION_EXCEPTION".Equals(response.ErrorCode))
        {
            throw new LanguageCloudAuthenticationException();
        }

        if ("AUTHORIZATION_EXCEPTION".Equals(response.ErrorCode) ||
            "NOT_AUTHORIZED_EXCEPTION".Equals(response.ErrorCode))
        {
            throw new LanguageCloudAuthorizationException();
        }

        throw new AuthenticationException();
    }

    private void HandleOtherStatusCodes(ApiErrorResponse response)
    {
        // Each detail check throws on its first match, in this order. A response with both a
        // limit.exceeded and a limit.reached detail therefore produces the limit exceeded
        // exception.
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
            throw new LanguageCloudException(response.ErrorCode, response.Message, StringResources.LanguageCloudError_TranslationError);
        }

        if (FindExceptionDetails(response, "duplicate") != null)
        {
            throw new DuplicateEngineLabelException(response.Message, StringResources.LanguageCloudError_DuplicateEngineLabel);
        }

        if (FindExceptionDetails(response, "missingStudioLicense") != null)
        {
            throw new LanguageCloudNoSubscriptionException(response.Message, string.Empty);
        }

        if (FindExceptionDetails(response, "disabled") != null)
        {
            throw new FeedbackNotSupportedException(response.Message, StringResources.LanguageCloudError_FeedbackNotSupported);
        }

        // Reached only when no detail matched. This call throws for the known error codes and
        // returns for any other, so the general exception below covers the rest.
        ThrowErrorBasedOnErrorCode(response);

        // any other exceptions
        throw new LanguageCloudException(response.ErrorCode, response.Message, StringResources.LanguageCloudError_ConnectionFailed);
    }

    private Details FindExceptionDetails(ApiErrorResponse response, string code)
    {
        // Matches on Code alone. The null-conditional makes a response without details return
        // null, which the callers read as no match.
        return response.Details?.FirstOrDefault(d => d.Code == code);
    }

    /// <summary>
    /// Code, name and value must all match exactly; string equality here is ordinal and
    /// case-sensitive.
    /// </summary>
    private Details FindExceptionDetailsAll(ApiErrorResponse response, string code, string name, string value)
    {
        return response.Details?.FirstOrDefault(d => d.Code == code && d.Name == name && d.Value == value);
    }

    private Details FindExceptionDetailsCodeName(ApiErrorResponse response, string code, string name)
    {
        return response.Details?.FirstOrDefault(d => d.Code == code && d.Name == name);
    }
}
