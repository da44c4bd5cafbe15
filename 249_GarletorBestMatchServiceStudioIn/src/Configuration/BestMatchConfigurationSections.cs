/*
 * Loads two named configuration sections from a mapped exe configuration file in the application
 * startup folder. It prefers the host's config file and falls back to the library's own config
 * file when that file is absent. Both sections are read once, in the constructor.
 */
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Configuration;

internal class BestMatchConfigurationSections : IBestMatchConfigurationSections
{
    public const string SectionNameServiceSettings = "BestMatchServiceSettings";
    public const string SectionNameUrlConfigs = "BestMatchServiceUrlsConfig";
    public ConfigurationSection ServiceSettingConfig { get; }
    public ConfigurationSection UrlsConfig { get; }

    public BestMatchConfigurationSections()
    {
        var fileMap = new ExeConfigurationFileMap
        {
            ExeConfigFilename = GetConfigurationFile()
        };

        var configuration =
            ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

        // A missing section casts to null, but a section of another type throws
        // InvalidCastException.
        ServiceSettingConfig = (BestMatchServiceSettingsSection)configuration.GetSection(SectionNameServiceSettings);
        UrlsConfig = configuration.GetSection(SectionNameUrlConfigs);
    }

    public string GetConfigurationFile()
    {
        var studioConfigFilePath = Path.Combine(Application.StartupPath, "TelvoDex.exe.config");
        // Only existence is checked; the fallback path is returned whether or not that file
        // exists.
        return !File.Exists(studioConfigFilePath)
            ? Path.Combine(Application.StartupPath, "Garletor.BestMatchServiceStudioIntegration.Common.dll.config")
            : studioConfigFilePath;
    }
}
