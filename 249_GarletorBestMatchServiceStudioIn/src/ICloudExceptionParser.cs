using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    /// <summary>
    /// CloudError Factory class by exception
    /// </summary>
    public interface ICloudExceptionParser
    {
        /// <summary>
        /// Maps any exception raised by a cloud call to a CloudError.
        /// </summary>
        CloudError GetError(Exception exception);
    }
}
