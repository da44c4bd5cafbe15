/*
 * Connection failure for a single termbase. Its only constructor uses a fixed message and keeps
 * the termbase name alongside the provider Uri and the inner cause.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public sealed class TermbaseConnectionException : ConnectionException
    {
        public string TermbaseName { get; private set; }
   
        public TermbaseConnectionException(string termbaseName, Uri providerUri, Exception innerException)
            : base("Failed to initialize the termbase connection!", providerUri, innerException)
        {
            TermbaseName = termbaseName;
            ProviderUri = providerUri;
        }
    }   
}
