/*
 * Defines three language-pair modes for server-based memories.
 */
namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public enum ServerBasedTMLanguagePairUsage
    {
        OnlyCompatibleLanguagePairs,
        AllLanguagePairs,
        SpecificLanguagePairs,
    }
}
