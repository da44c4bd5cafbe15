/*
 * Connection failure for rejected credentials. Besides the provider Uri inherited from
 * ConnectionException, it can carry the credentials that were tried. Every constructor forwards to
 * one of the base constructors, so the message and inner exception behave the same way as they do
 * there.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public sealed class InvalidCredentialsException : ConnectionException
    {
        public TerminologyProviderCredential Credentials { get; private set; }
        
        /// <summary>
        /// Constructors without a credentials parameter leave Credentials null.
        /// </summary>
        public InvalidCredentialsException(Uri providerUri) : base(providerUri) { }
        /// <summary>
        /// Passes a null inner exception so that the base constructor taking a message can be used
        /// without a cause.
        /// </summary>
        public InvalidCredentialsException(string message, Uri providerUri) : base(message, providerUri, null) { }
        public InvalidCredentialsException(Uri providerUri, TerminologyProviderCredential credentials) : base(providerUri) { Credentials = credentials; }

        /// <summary>
        /// As with the matching base constructor, this form ends up with an empty message.
        /// </summary>
        public InvalidCredentialsException(Uri providerUri, Exception innerException)
            : base(providerUri, innerException){}

        public InvalidCredentialsException(Uri providerUri, TerminologyProviderCredential credentials, Exception innerException)
            : base(providerUri, innerException) { Credentials = credentials; }

        public InvalidCredentialsException(string message, Uri providerUri, Exception innerException)
            : base(message, providerUri, innerException)
        { }

        public InvalidCredentialsException(string message, Uri providerUri, TerminologyProviderCredential credentials,
            Exception innerException)
            : base(message, providerUri, innerException) { Credentials = credentials;}
    }
}
