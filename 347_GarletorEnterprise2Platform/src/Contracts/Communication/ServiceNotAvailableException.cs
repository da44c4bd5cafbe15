using System;

namespace Garletor.Enterprise2.Platform.Contracts.Communication
{
    /// <summary>
    /// The server could not be reached, or does not offer the service asked for.
    /// </summary>
    [Serializable]
    public class ServiceNotAvailableException : Exception
    {
        public ServiceNotAvailableException()
        {
        }

        public ServiceNotAvailableException(string message)
            : base(message)
        {
        }

        public ServiceNotAvailableException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
