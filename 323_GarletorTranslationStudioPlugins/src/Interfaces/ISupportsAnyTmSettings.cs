/*
 * Exposes server-based settings plus a writable ExcludeExactLanguage flag that implementers keep
 * separately from those settings.
 */
using Garletor.TranslationStudio.Plugins.AnyTM.ServerBased;

namespace Garletor.TranslationStudio.Plugins.AnyTM.Interfaces
{
    public interface ISupportsAnyTmSettings
    {
        AnyServerBasedTMProviderSettings Settings { get; }
        bool ExcludeExactLanguage { get; set; }
    }
}
