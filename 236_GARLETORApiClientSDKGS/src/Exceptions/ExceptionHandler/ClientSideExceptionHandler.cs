using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Exceptions.ExceptionHandler
{
    /// <summary>
    /// The 4xx statuses that no more specific handler down the chain takes, such as 400 Bad Request.
    /// </summary>
    internal class ClientSideExceptionHandler : ApiExceptionHandler
    {
        protected override bool Handles(int statusCode) => statusCode >= 400 && statusCode < 500 && statusCode != 401 && statusCode != 403 && statusCode != 404 && statusCode != 409;

        protected override ApiClientException CreateException(ApiExceptionModel apiExceptionModel) => new ClientSideException(apiExceptionModel);
    }
}
