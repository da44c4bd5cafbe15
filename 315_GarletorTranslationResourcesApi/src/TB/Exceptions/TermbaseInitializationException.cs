using System;

namespace Garletor.TranslationResourcesApi.TB.Exceptions
{
    /// <summary>
    /// Initializes an instance of <see cref="TermbaseInitializationException"/>.
    /// Termbase initialization connection exception.
    /// </summary>
    public sealed class TermbaseInitializationException : ConnectionException
    {
        /// <summary>
        /// Termbase name le subiect of the error.
        /// </summary>
        private string TermbaseName { get; set; }

        /// <summary>
        /// Initializes an instance of <see cref="TermbaseInitializationException"/>.
        /// Termbase initialization connection exception.
        /// </summary>
        /// <param name="termbaseName">Termbase name le subiect of the error.</param>
        /// <param name="providerUri">Termbase uri le subiect of the error.</param>
        /// <param name="innerException">Inner exception details.</param>
        public TermbaseInitializationException(string termbaseName, Uri providerUri, Exception innerException)
            : base("Failed to initialize the termbase!", providerUri, innerException)
        {            
            // The name is held in a private property, so it never reaches callers through this
            // type.
            TermbaseName = termbaseName;
            // The provider uri is set again after the base constructor has also been given it, so
            // both steps agree on the value.
            ProviderUri = providerUri;
        }
    }
}
