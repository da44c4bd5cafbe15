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
    }
}
