using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Exceptions.ExceptionHandler
{
    /// <summary>
    /// 404 Not Found.
    /// </summary>
    internal class ResourceNotFoundExceptionHandler : ApiExceptionHandler
    {
        protected override bool Handles(int statusCode) => statusCode == 404;

        protected override ApiClientException CreateException(ApiExceptionModel apiExceptionModel) => new ResourceNotFoundException(apiExceptionModel);
    }
}
