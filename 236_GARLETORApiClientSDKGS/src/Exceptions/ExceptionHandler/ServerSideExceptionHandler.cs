using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Exceptions.ExceptionHandler
{
    /// <summary>
    /// Every 5xx status.
    /// </summary>
    internal class ServerSideExceptionHandler : ApiExceptionHandler
    {
        protected override bool Handles(int statusCode) => statusCode >= 500;

        protected override ApiClientException CreateException(ApiExceptionModel apiExceptionModel) => new ServerSideException(apiExceptionModel);
    }
}
