using System;

namespace Garletor.Common.Licensing.Provider.Core.Exceptions
{
    /// <summary>
    /// A licensing system refused or failed a request; the message says why.
    /// </summary>
    public class LicensingProviderException : Exception
    {
        public LicensingProviderException(string message)
            : base(message)
        {
        }

        public LicensingProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// A refusal that the licensing engine gave with its error code.
        /// </summary>
        public LicensingProviderException(string message, long errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// The licensing engine's error code; null when the refusal came without one.
        /// </summary>
        public long? ErrorCode { get; }
    }
}
