/*
 * Exception that records which Uri could not be matched to a terminology provider, so a caller can
 * read the failing address from ProviderUri instead of parsing the message.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.TranslationResourcesApi.TB.Exceptions
{
    public class MissingTerminologyProviderException : Exception
    {
        /// <summary>
        /// Set by every constructor except the serialization one, which leaves it null.
        /// </summary>
        public Uri ProviderUri { get; set; }

        public MissingTerminologyProviderException(Uri providerUri)
        {
            ProviderUri = providerUri;
        }

        public MissingTerminologyProviderException(string message, Uri providerUri)
            : base(message)
        {
            ProviderUri = providerUri;
        }

        /// <summary>
        /// Passes an empty string as the message rather than letting the base class supply its
        /// default text.
        /// </summary>
        public MissingTerminologyProviderException(Uri providerUri, Exception innerException)
            : base(string.Empty, innerException)
        {
            ProviderUri = providerUri;
        }

        public MissingTerminologyProviderException(string message, Uri providerUri, Exception innerException)
            : base(message, innerException)
        {
            ProviderUri = providerUri;
        }

        protected MissingTerminologyProviderException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
