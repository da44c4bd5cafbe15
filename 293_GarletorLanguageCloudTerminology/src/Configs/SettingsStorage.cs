namespace Garletor.LanguageCloud.TerminologyProvider.Configs;

/// <summary>
/// The provider settings in use in this process: the provider puts its settings here before it converts
/// search results, which read the languages of the current lookup from them.
/// </summary>
public class SettingsStorage : ISettingsStorage
{
	private volatile IProviderSettings _providerSettings = new ProviderSettings();

	private SettingsStorage()
	{
	}

	public static ISettingsStorage Instance { get; } = new SettingsStorage();

	public IProviderSettings GetProviderSettings()
	{
		return _providerSettings;
	}

	public void SetProviderSettings(IProviderSettings providerSettings)
	{
		_providerSettings = providerSettings ?? new ProviderSettings();
	}
}
