/*
 * Turns an API error response into a `CloudError` by its HTTP status code. A 414 or a 429 always
 * maps to a fixed code, and both share one message. A 403 maps only when it is a single
 * concurrent-access quota error. Every other status, including 403s that don't match, returns
 * null, so callers must handle null.
 */
using System.Linq;
using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public class ExceptionDecoder : IExceptionDecoder
    {
        public CloudError GetError(ApiErrorResponse apiErrorResponse)
        {
            CloudError cloudError = null;

            switch (apiErrorResponse.StatusCode)
            {
                case 403:
                    cloudError = HandleForbbidenExceptions(apiErrorResponse);
                    break;
                case 414:
                    cloudError = new CloudError() { Code = Constants.ErrorCodeUriTooLong, Message = StringResources.ErrorCodeInvalidRequestMessage };
                    break;
                case 429:
                    cloudError = new CloudError(){ Code = Constants.ErrorCodeTooManyRequests, Message = StringResources.ErrorCodeInvalidRequestMessage };
                    break;
            }

            return cloudError;
        }

        private CloudError HandleForbbidenExceptions(ApiErrorResponse apiErrorResponse)
        {
            CloudError cloudError = null;

            // A different error code, or any detail count other than one, leaves the result null
            // even though the status is 403.
            if (apiErrorResponse.ErrorCode == "AUTHORIZATION_EXCEPTION" && apiErrorResponse.Details.Count == 1)
            {
                var details = apiErrorResponse.Details.First();

                // All three fields must match exactly, because `==` on strings is ordinal and
                // case-sensitive.
                if (details.Code == "quota.reached" && 
                    details.Name == "entitlement" && 
                    details.Value == "CONCURRENT_ACCESS")
                {
                    cloudError = new CloudError(){ Code = Constants.ErrorCodeConcurrentAccess, Message = StringResources.ErrorCodeConcurrentAccessMessage };
                }
            }

            return cloudError;
        }
    }
}
