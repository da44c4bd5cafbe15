/*
 * Enumerates three language-pair usage options: compatible pairs only, all pairs, or specific
 * pairs.
 */
namespace Garletor.TranslationStudio.Plugins.AnyTM.ServerBased
{
    public enum ServerBasedTMLanguagePairUsage
    {
        OnlyCompatibleLanguagePairs,
        AllLanguagePairs,
        SpecificLanguagePairs
    }
}
