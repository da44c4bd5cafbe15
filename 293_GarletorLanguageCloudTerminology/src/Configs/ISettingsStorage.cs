/*
 * Contract for reading and saving the provider settings as one object.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Configs;

public interface ISettingsStorage
{
	IProviderSettings GetProviderSettings();

	void SetProviderSettings(IProviderSettings providerSettings);
}
