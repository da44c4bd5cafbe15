/*
 * Builds a server-based translation memory administration client from a server address and user
 * credentials, passing the address in its string form.
 */
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client;
using System;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    internal class TranslationMemoryAdminstrationFactory
    {
        public static TranslationMemoryAdministrationClient Create(Uri serverUri, UserCredentials credentials)
        {
            return new TranslationMemoryAdministrationClient(serverUri.ToString(), credentials);
        }
    }
}
