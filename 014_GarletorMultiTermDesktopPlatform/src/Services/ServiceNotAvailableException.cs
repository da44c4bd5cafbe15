using System;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// Thrown when a service is asked for that no service context in the chain has.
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
