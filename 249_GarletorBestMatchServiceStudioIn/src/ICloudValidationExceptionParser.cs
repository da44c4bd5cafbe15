using Garletor.ApiClientSdk.Core.Exceptions;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    /// <summary>
    /// Parser class for CloudValidationException
    /// </summary>
    public interface ICloudValidationExceptionParser
    {
        /// <summary>
        /// Same mapping, limited to ApiClientException from the client SDK.
        /// </summary>
        CloudError GetError(ApiClientException exception);
    }
}
