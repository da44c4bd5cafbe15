using System;

namespace Garletor.BestMatchService.Common
{
    /// <summary>
    /// Turns an exception from a cloud call into the error to show, or null when none should be shown.
    /// </summary>
    public interface ICloudExceptionParser
    {
        CloudError GetError(Exception exception);
    }
}
