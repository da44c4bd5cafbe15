/*
 * Reads the "languageCloudSettings" section of the executable's config file and exposes the
 * tracking keys sent in the Tracking header. The single instance is created on first access to
 * Current and throws when the section is missing. ApplicationKey returns an empty string when it
 * is not configured. ApplicationInstanceID is generated on first read when absent, stored in the
 * tracking collection and saved to disk. Later reads therefore return the stored value.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Configuration;

namespace Garletor.LanguageCloud.Common.Configuration
{
    public class LanguageCloudSettings
    {
        public const string ApplicationKeyConfigurationName = "applicationKey";
        public const string ApplicationInstanceIdConfigurationName = "applicationInstanceId";

        private System.Configuration.Configuration configuration;
        private LanguageCloudSettingsSection configurationSection;

        private static LanguageCloudSettings instance;

        private LanguageCloudSettings()
        {
            // ConfigurationUserLevel.None opens the application's own .config file, not per-user
            // settings.
            configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            configurationSection =
                (LanguageCloudSettingsSection)configuration.GetSection("languageCloudSettings");

            if (configurationSection == null)
            {
                throw new InvalidOperationException("Invalid LanguageCloud configuration");
            }
        }

        public static LanguageCloudSettings Current
        {
            get
            {
                // Created lazily on first use. A missing section therefore surfaces as
                // InvalidOperationException at the first read, not at startup.
                if (instance == null)
                {
                    instance = new LanguageCloudSettings();
                }

                return instance;
            }
        }

        public string ApplicationKey
        {
            get
            {
                if (configurationSection.Tracking[ApplicationKeyConfigurationName] != null)
                {
                    return configurationSection.Tracking[ApplicationKeyConfigurationName].Value;
                }

                return string.Empty;
            }
        }

        public string ApplicationInstanceID
        {
            get
            {
                if (configurationSection.Tracking[ApplicationInstanceIdConfigurationName] != null)
                {
                    return configurationSection.Tracking[ApplicationInstanceIdConfigurationName].Value;
                }

                // Generated only when the config file has no stored value.
                string applicationInstanceId= GenerateApplicationInstanceId();
                configurationSection.Tracking.AddSetting(ApplicationInstanceIdConfigurationName, applicationInstanceId);
                // Persists only changed sections, so the same ID is returned after a restart.
                configuration.Save(ConfigurationSaveMode.Modified);
                return applicationInstanceId;
            }
        }

        private string GenerateApplicationInstanceId()
        {
            var fileVersion = GetAssemblyFileVersion();
            if (fileVersion == null)
            {
                // Without version information the ID still has three parts, with the last two left
                // empty: "<guid>..".
                return string.Format("{0}.{1}.{2}", Guid.NewGuid(), String.Empty, String.Empty);
            }

            // For example, an entry assembly with file version 3.2 gives "<guid>.3.2".
            return string.Format("{0}.{1}.{2}", Guid.NewGuid(), fileVersion.FileMajorPart, fileVersion.FileMinorPart);
        }

        private static FileVersionInfo GetAssemblyFileVersion()
        {
            // Any failure, such as a missing entry assembly or location, is swallowed and reported
            // as null.
            try
            {
                var entryAssembly = Assembly.GetEntryAssembly();
                return FileVersionInfo.GetVersionInfo(entryAssembly.Location);
            }
            catch {}
            return null;
        }
    }
}
