/*
 * Contract for reading a TMX file's setup into a file-based translation memory source.
 */
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Helpers;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces
{
    public interface ITmxFileSniffer
    {
        IFileBasedTmSource GetTmxSetup(string filePath);
    }
}
