using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.BestMatchService.Common
{
    /// <summary>
    /// Turns the error body of a failed cloud call into the error to show.
    /// </summary>
    public interface IExceptionDecoder
    {
        CloudError GetError(ApiErrorResponse apiErrorResponse);
    }
}
