/*
 * Saves and loads provider configuration, either persisted directly or round-tripped through a
 * string state.
 */
namespace Garletor.TranslationStudio.AutoCorrect.Configuration;

internal interface IProviderConfigurationManager
{
    void Save(ProviderConfiguration providerConfiguration);
    string SaveAsString(ProviderConfiguration configuration);
    ProviderConfiguration Load(bool loadDefaults);
    ProviderConfiguration LoadState(string providerState);
}
