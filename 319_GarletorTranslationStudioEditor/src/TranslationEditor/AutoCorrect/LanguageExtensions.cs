using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.AutoCorrect;

internal static class LanguageExtensions
{
    /// <summary>
    /// True for no language or one without a valid code (140's LanguageBase.IsNullOrInvalid).
    /// </summary>
    public static bool IsNullOrInvalid(this LanguageBase language)
    {
        return LanguageBase.IsNullOrInvalid(language);
    }
}
