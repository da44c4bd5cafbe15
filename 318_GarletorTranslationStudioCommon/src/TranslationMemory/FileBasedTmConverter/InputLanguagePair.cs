/*
 * Pairs a legacy TMX translation memory with one of its language-direction data objects. Each
 * pairing gets its own new ImportStatistics instance, created once per object and never replaced,
 * so import counts are kept per pair.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
    public class InputLanguagePair : IInputLanguageDirectionData
    {
        public ImportStatistics ImportStatistics { get; } = new ImportStatistics();

        public InputLanguagePair(ITmxLegacyTranslationMemory inputTranslationMemory,
            ILegacyLanguageDirectionData legacyLanguagePair)
        {
            TranslationMemory = inputTranslationMemory;
            LanguageDirectionData = legacyLanguagePair;
        }

        public ITmxLegacyTranslationMemory TranslationMemory { get; }
        public ILegacyLanguageDirectionData LanguageDirectionData { get; }
    }
}
