/*
 * Maps an ApiErrorResponse status code to a CloudError in three cases: the concurrent-access 403,
 * 429 and 414. Any other status gives null, and so does any 403 that is not the concurrent-access
 * one.
 */
using System.Linq;
using System.Net;
using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.BestMatchService.Common
{
    public class ExceptionDecoder : IExceptionDecoder
    {
        public CloudError GetError(ApiErrorResponse apiErrorResponse)
        { 
            CloudError cloudError = null;

            switch (apiErrorResponse.StatusCode)
            {
                case (int)HttpStatusCode.Forbidden:
                    cloudError = HandleForbbidenExceptions(apiErrorResponse);
                    break;
                // Unlike CloudExceptionParser, which returns null for 429 and 414, this decoder
                // gives each of them its own code while both share one message resource.
                case 429:
                    cloudError = new CloudError()
                    {
                        Code = "ErrorCodeTooManyRequests",
                        Message = StringResources.ErrorCodeInvalidRequestMessage
                    };
                    break;
                case (int)HttpStatusCode.RequestUriTooLong:
                    cloudError = new CloudError()
                    {
                        Code = "ErrorCodeUriTooLong",
                        Message = StringResources.ErrorCodeInvalidRequestMessage
                    };
                    break;
            }

            // A null result means the status is not one this decoder handles.
            return cloudError;
        }
        
        private CloudError HandleForbbidenExceptions(ApiErrorResponse apiErrorResponse)
        {
            CloudError cloudError = null;
            // The check is strict: the error code must be AUTHORIZATION_EXCEPTION and there must
            // be exactly one detail, so a response with two details gives null even if one of them
            // matches the concurrent-access triple.
            if (apiErrorResponse.ErrorCode == "AUTHORIZATION_EXCEPTION"
                && apiErrorResponse.Details.Count == 1)
            {
                var errorDetail = apiErrorResponse.Details.First();
                if (errorDetail.Code == "quota.reached"
                    && errorDetail.Name == "entitlement"
                    && errorDetail.Value == "CONCURRENT_ACCESS")
                {
                    cloudError = new CloudError()
                    {
                        Code = "ErrorCodeConcurrentAccess",
                        Message = StringResources.ErrorCodeConcurrentAccessMessage
                    };
                }
            }

            return cloudError;
        }
    }
}
