/*
 * Connection exception raised when a termbase cannot be initialized, always with the same fixed
 * message; the termbase name is held in a private property and not exposed to handlers.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core.Exceptions
{
    [Serializable]
    public sealed class TermbaseInitializationException : ConnectionException
    {
        private string TermbaseName { get; set; }

        public TermbaseInitializationException(string termbaseName, Uri providerUri, Exception innerException) : base("Failed to initialize the termbase!", providerUri, innerException)
        {
            TermbaseName = termbaseName;
            ProviderUri = providerUri;
        }
    }
}
