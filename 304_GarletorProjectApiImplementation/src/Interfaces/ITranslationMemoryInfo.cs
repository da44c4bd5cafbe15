/*
 * Describes one translation memory: whether it is file-based or password-protected, its target
 * culture, and whether it supports a given language pair.
 */
using Garletor.LanguagePlatform.Core;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface ITranslationMemoryInfo
    {
        bool IsFileBasedTranslationMemory { get; }
        System.Globalization.CultureInfo GetTargetLanguage();
        bool SupportsLanguageDirection(LanguagePair languagePair);
        bool IsPasswordProtected();
    }
}
