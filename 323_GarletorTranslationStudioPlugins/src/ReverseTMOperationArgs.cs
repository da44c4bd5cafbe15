/*
 * Holds a reversed file-based translation memory in a settable property.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    class ReverseTMOperationArgs
    {
        public FileBasedTranslationMemory ReversedTranslationMemory { get; set; }
    }
}
