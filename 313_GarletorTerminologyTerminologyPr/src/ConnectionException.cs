/*
 * Exception types for connection failures. ConnectionException holds the provider Uri, and the
 * credential and termbase-connection exceptions derive from it. TermbaseNotConnectedException
 * records only a termbase name and uses a fixed message.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class ConnectionException : Exception
    {
        public Uri ProviderUri { get; protected set; }
        public ConnectionException(Uri providerUri) { ProviderUri = providerUri; }

        /// <summary>
        /// Passes an empty message to the base, so Message is empty instead of the default text
        /// that the Uri-only constructor gets.
        /// </summary>
        public ConnectionException(Uri providerUri, Exception innerException)
            : base(String.Empty, innerException)
        { ProviderUri = providerUri; }

        public ConnectionException(string message, Uri providerUri, Exception innerException)
            : base(message, innerException)
        {
            ProviderUri = providerUri;
        }
    }

    public class TermbaseNotConnectedException : Exception
    {
        public string TermbaseName { get; protected set; }

        public TermbaseNotConnectedException(string termbase)
            : base("Termbase not connected!")
        {
            TermbaseName = termbase;
        }
    }
}
