/*
 * Declares loading and saving of translation provider credentials as a dictionary keyed by
 * provider URI.
 */
namespace Garletor.TranslationResourcesApi.TM
{
    using System;
    using System.Collections.Generic;
    using Garletor.LanguagePlatform.TranslationMemoryApi;

    public interface ITranslationProviderCredentalSerializer
    {
        IDictionary<Uri, TranslationProviderCredential> Load();

        /// <summary>
        /// Takes the whole dictionary, the same shape that Load returns.
        /// </summary>
        void Save(IDictionary<Uri, TranslationProviderCredential> credentials);
    }
}
