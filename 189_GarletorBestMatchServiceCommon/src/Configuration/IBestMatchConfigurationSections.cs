namespace Garletor.BestMatchService.Common.Configuration
{
    using System.Configuration;

    /// <summary>
    /// The configuration sections of the cloud services and where they are read from.
    /// </summary>
    public interface IBestMatchConfigurationSections
    {
        ConfigurationSection ServiceSettingConfig { get; }

        ConfigurationSection UrlsConfig { get; }

        string GetConfigurationFile();
    }
}
