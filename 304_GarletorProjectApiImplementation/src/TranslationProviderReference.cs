using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A translation provider opened for a project, with the address and state it was opened
    /// from.
    /// </summary>
    public class TranslationProviderReference : ITranslationProviderReference
    {
        public TranslationProviderReference(Uri translationProviderUri, string state, ITranslationProvider translationProvider)
        {
            TranslationProviderUri = translationProviderUri;
            CreatedTranslationProviderState = state;
            TranslationProvider = translationProvider;
        }

        public bool IsValid
        {
            get { return TranslationProvider != null; }
        }

        public Uri TranslationProviderUri { get; private set; }

        public ITranslationProvider TranslationProvider { get; private set; }

        public string CreatedTranslationProviderState { get; private set; }
    }
}
