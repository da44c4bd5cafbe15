/*
 * Registers with the terminology framework as the factory for termbase addresses and picks a
 * provider by URI scheme. The file scheme yields a file-based provider. The http and https schemes
 * yield a server provider, built with any credential stored for that address. The support check
 * and creation both accept only these three schemes.
 */
using System;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    [TerminologyProviderFactory(Id = "MultiTermTerminologyProviderFactory", Name = "MultiTerm Terminology Provider", Description = "The multiterm terminology provider factory")]
    public class MultiTermTerminologyProviderFactory : ITerminologyProviderFactory
    {
        public const string FileBasedMultiTermTermbaseUriScheme = "sdltb.file";
        public const string ServerBasedMultiTermTermbaseUriSchemeHttp = "sdltb.http";
        public const string ServerBasedMultiTermTermbaseUriSchemeHttps = "sdltb.https";

        /// <summary>
        /// The provider framework hands no credential store to its factories, so a server termbase made this way has no
        /// stored credentials and its provider reports invalid login details.
        /// </summary>
        public ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri)
        {
            return CreateTerminologyProvider(terminologyProviderUri, null);
        }

        public ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri, TerminologyProviderCredentialStore cs)
        {
            // The switch matches case-sensitively, which lines up with the lowercase scheme
            // System.Uri reports, while the support check below ignores case.
            switch (terminologyProviderUri.Scheme)
            {
                case FileBasedMultiTermTermbaseUriScheme:
                    return new FileBasedMultiTermTerminologyProvider(terminologyProviderUri);
                case ServerBasedMultiTermTermbaseUriSchemeHttp:
                case ServerBasedMultiTermTermbaseUriSchemeHttps:
                    // With no store, or no entry for this address, the server provider is built
                    // with a null credential.
                    return new ServerBasedMultiTermTerminologyProvider(terminologyProviderUri, cs?.GetCredential(terminologyProviderUri));
            }

            throw new ArgumentException("This terminology provider factory does not support the provided uri.", "terminologyProviderUri");
        }

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return string.Equals(terminologyProviderUri.Scheme, FileBasedMultiTermTermbaseUriScheme, StringComparison.OrdinalIgnoreCase)
                || string.Equals(terminologyProviderUri.Scheme, ServerBasedMultiTermTermbaseUriSchemeHttp, StringComparison.OrdinalIgnoreCase)
                || string.Equals(terminologyProviderUri.Scheme, ServerBasedMultiTermTermbaseUriSchemeHttps, StringComparison.OrdinalIgnoreCase);
        }


        internal static string UnqualifyUri(Uri terminologyProviderUri)
        {
            //Strips the provider prefix so that the remaining uri starts with the plain scheme.

            return terminologyProviderUri.ToString().Remove(0, 6);
        }
    }
}
