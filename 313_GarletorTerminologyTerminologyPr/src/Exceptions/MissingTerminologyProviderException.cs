/*
 * Exception for a terminology provider that cannot be found, carrying its Uri in ProviderUri.
 * Every constructor stores the Uri; the overload taking only a Uri and an inner exception passes
 * an empty message, while the Uri-only overload keeps the base default message.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core.Exceptions
{
    [Serializable]
    public class MissingTerminologyProviderException : Exception
    {
        public Uri ProviderUri { get; set; }

        public MissingTerminologyProviderException(Uri providerUri)
        {
            ProviderUri = providerUri;
        }

        public MissingTerminologyProviderException(string message, Uri providerUri) : base(message)
        {
            ProviderUri = providerUri;
        }

        public MissingTerminologyProviderException(Uri providerUri, Exception innerException) : base(string.Empty, innerException)
        {
            ProviderUri = providerUri;
        }

        public MissingTerminologyProviderException(string message, Uri providerUri, Exception innerException) : base(message, innerException)
        {
            ProviderUri = providerUri;
        }
    }
}
