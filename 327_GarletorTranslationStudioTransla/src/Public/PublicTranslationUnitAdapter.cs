/*
 * Exposes a converted document fragment through the public translation-unit interface, and keeps
 * the fragment given at construction unchanged.
 */
using MideLix.API.TranslationResources.TranslationResults;
using MideLix.BcmLite;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Public
{
    internal class PublicTranslationUnitAdapter : ITranslationUnit
    {
        public PublicTranslationUnitAdapter(DocumentFragment fragment)
        {
            Translation = fragment;
        }

        public DocumentFragment Translation { get; }
    }
}
