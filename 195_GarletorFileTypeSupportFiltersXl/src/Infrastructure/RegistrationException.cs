using System;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Thrown when a service is resolved that no factory was registered for.
    /// </summary>
    internal class RegistrationException : ApplicationException
    {
        public RegistrationException(string message)
            : base(message)
        {
        }
    }
}
