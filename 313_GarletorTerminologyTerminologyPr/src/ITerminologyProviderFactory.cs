using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Represents a TerminologyProvider factory interface. This class is meant to be MEF exposed.
    /// </summary>
    public interface ITerminologyProviderFactory
    {
        #region Methods

        /// <summary>
        /// Determines whether the provider supports the specified terminology provider URI.
        /// </summary>
        /// <param name="terminologyProviderUri">The terminology provider URI.</param>
        /// <returns>
        ///   <c>true</c> if the specified terminology provider is supported; otherwise, <c>false</c>.
        /// </returns>
        bool SupportsTerminologyProviderUri(Uri terminologyProviderUri);

        /// <summary>
        /// Creates a terminology provider.
        /// </summary>
        /// <param name="terminologyProviderUri">The terminology provider URI.</param>
        /// <returns>An <see cref="ITerminologyProvider"/> object or null.</returns>
        ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri);

        #endregion
    }
}
