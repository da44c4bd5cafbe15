using System;

namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Thrown when a service is asked for that no service context holds.
    /// </summary>
    [Serializable]
    public class ServiceNotAvailableException : Exception
    {
        public ServiceNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
