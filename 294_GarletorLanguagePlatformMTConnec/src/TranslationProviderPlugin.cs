/*
 * A `TranslationProvider` with no behavior of its own, tagged with factory id and name constants;
 * its constructor passes settings straight to the base class.
 */
using Garletor.LanguagePlatform.BeGlobalCommunity;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity
{
    public class TranslationProviderPlugin: TranslationProvider
    {
        public const string FactoryId = "BeGlobalCommunityTranslationProviderPlugin_FactoryId";
        public const string FactoryName = "BeGlobalCommunityTranslationProviderPlugin_FactoryName";

        public TranslationProviderPlugin(Settings settings) : base(settings) { }
    }
}
