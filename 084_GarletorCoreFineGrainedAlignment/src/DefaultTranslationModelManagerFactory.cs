using System;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Globalization.LanguageRegistry;

namespace Garletor.Core.FineGrainedAlignment.StorageImpl
{
    /// <summary>
    /// This class is responsible for getting instances of TranslationModelManager.
    /// </summary>
    internal class DefaultTranslationModelManagerFactory
    {
        /// <summary>
        /// Returns a translation model manager for the given storage, using the shared culture metadata manager.
        /// </summary>
        [Obsolete("Use version providing ICultureMetadataManager")]
        internal static ITranslationModelManager GetTranslationModelManager(ITranslationModelStorage modelStorage)
        {
            // Uses the process-wide culture metadata manager from the language registry.
            return GetTranslationModelManager(modelStorage, LanguageRegistryApi.Instance.CultureMetadataManager);
        }

        /// <summary>
        /// Makes a new manager on every call; nothing is cached or shared.
        /// </summary>
        internal static ITranslationModelManager GetTranslationModelManager(ITranslationModelStorage modelStorage, ICultureMetadataManager cultureMetadataManager)
        {
            return new TranslationModelManager(modelStorage, cultureMetadataManager);
        }
    }
}
