using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Exceptions.ExceptionHandler
{
    /// <summary>
    /// 409 Conflict.
    /// </summary>
    internal class ConflictExceptionHandler : ApiExceptionHandler
    {
        protected override bool Handles(int statusCode) => statusCode == 409;

        protected override ApiClientException CreateException(ApiExceptionModel apiExceptionModel) => new ConflictException(apiExceptionModel);
    }
}
