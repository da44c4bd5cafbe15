using System;

namespace Garletor.Enterprise2.Platform.Contracts.Communication
{
    /// <summary>
    /// A service's fault as the client hands it on: the fault's message, with its error detail.
    /// </summary>
    [Serializable]
    public class ServiceException : Exception
    {
        public ServiceException(ServiceError error, Exception innerException)
            : base(error?.Message ?? innerException?.Message, innerException)
        {
            Error = error;
        }

        public ServiceError Error { get; }
    }
}
