/*
 * Opens an exe-style configuration file in the application's startup folder and exposes two named
 * sections from it. The constructor picks the file with GetConfigurationFile, maps and opens it,
 * and reads both sections once, so the properties reflect the file as it was at construction.
 */
namespace Garletor.BestMatchService.Common.Configuration
{
    using System.Configuration;
    using System.IO;
    using IO = System.Windows.Forms;

    public class BestMatchConfigurationSections : IBestMatchConfigurationSections
    {
        public const string SectionNameServiceSettings = "BestMatchServiceSettings";
        public const string SectionNameUrlConfigs = "BestMatchServiceUrlsConfig";

        public ConfigurationSection ServiceSettingConfig { get; }
        public ConfigurationSection UrlsConfig { get; }

        /// <summary>
        /// Get config file mainly for service settings and URLs.
        /// </summary>
        public BestMatchConfigurationSections()
        {
            var map = new ExeConfigurationFileMap
                {
                    ExeConfigFilename = this.GetConfigurationFile()
                };

            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

            // The settings section is cast to BestMatchServiceSettingsSection, so the file must
            // declare it with that type; a section absent from the file comes back as null.
            this.ServiceSettingConfig = (BestMatchServiceSettingsSection)config.GetSection(SectionNameServiceSettings);
            this.UrlsConfig = config.GetSection(SectionNameUrlConfigs);
        }

        public string GetConfigurationFile()
        {
            // The studio config is preferred; the library's own config is the fallback and is
            // returned without checking that it exists.
            var studioConfigFile = Path.Combine(IO.Application.StartupPath, "TelvoDex.exe.config");
            if (!File.Exists(studioConfigFile))
            {
                return Path.Combine(IO.Application.StartupPath, "Garletor.BestMatchService.Common.dll.config");
            }

            return studioConfigFile;
        }
    }
}
