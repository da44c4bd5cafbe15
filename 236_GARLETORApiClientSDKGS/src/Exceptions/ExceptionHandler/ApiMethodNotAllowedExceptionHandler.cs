using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Exceptions.ExceptionHandler
{
    /// <summary>
    /// 405 Method Not Allowed.
    /// </summary>
    internal class ApiMethodNotAllowedExceptionHandler : ApiExceptionHandler
    {
        protected override bool Handles(int statusCode) => statusCode == 405;

        protected override ApiClientException CreateException(ApiExceptionModel apiExceptionModel) => new ApiMethodNotAllowedException(apiExceptionModel);
    }
}
