using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    /// <summary>
    /// An Exception Factory class which creates a CloudError from ApiErrorResponse.
    /// </summary>
    /// <seealso cref="CloudError"/>
    public interface IExceptionDecoder
    {
        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <param name="apiErrorResponse">The API error response.</param>
        CloudError GetError(ApiErrorResponse apiErrorResponse);
    }
}
