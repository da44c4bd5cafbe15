/*
 * Signals a failed termbase connection, handing a fixed message, the provider URI and the inner
 * exception to the core ConnectionException.
 */
using System;
using Garletor.Terminology.TerminologyProvider.Core.Exceptions;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Exceptions
{
    public sealed class TermbaseConnectionException : ConnectionException
    {
        /// <summary>
        /// Private, so callers cannot read the stored name.
        /// </summary>
        private string TermbaseName { get; set; }

        public TermbaseConnectionException(string termbaseName, Uri providerUri, Exception innerException)
            : base("Failed to initialize the termbase connection!", providerUri, innerException)
        {
            TermbaseName = termbaseName;
            ProviderUri = providerUri;
        }
    }
}
