using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Exceptions.ExceptionHandler
{
    /// <summary>
    /// 401 Unauthorized and 403 Forbidden.
    /// </summary>
    internal class NoPermissionExceptionHandler : ApiExceptionHandler
    {
        protected override bool Handles(int statusCode) => statusCode == 401 || statusCode == 403;

        protected override ApiClientException CreateException(ApiExceptionModel apiExceptionModel) => new NoPermissionException(apiExceptionModel);
    }
}
