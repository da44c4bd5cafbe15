using Garletor.ApiClientSdk.Core.Exceptions;

namespace Garletor.BestMatchService.Common
{
    /// <summary>
    /// Turns a validation failure (422) of a cloud call into the error to show.
    /// </summary>
    public interface ICloudValidationExceptionParser
    {
        CloudError GetError(ApiClientException exception);
    }
}
