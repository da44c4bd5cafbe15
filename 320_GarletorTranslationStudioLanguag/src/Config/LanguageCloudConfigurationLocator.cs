/*
 * Loads the sync configuration section once, in the constructor, from a config file in the
 * application's startup folder. It prefers the host's TelvoDex.exe.config and falls back to this
 * assembly's own .dll.config. The section named LanguageCloudSyncConfig is cast and kept for later
 * reads through SyncSection.
 */
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using MideLix.PushNotificationProvider.Config;
using Application = System.Windows.Forms.Application;

namespace Garletor.TranslationStudio.LanguageCloud.Config
{
    public class LanguageCloudConfigurationLocator : ISyncConfigurationLocator
    {
        public const string SectionName = "LanguageCloudSyncConfig";

        private readonly string _appPath;

        public ISyncConfigurationSection SyncSection
        {
            get;
        }

        public LanguageCloudConfigurationLocator()
        {
            _appPath = Application.StartupPath;

            var configMap = new ExeConfigurationFileMap { ExeConfigFilename = GetConfigurationFile() };
            var config = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
            var section = config.GetSection(SectionName);
            // The explicit cast throws if the section is of another type. A missing section leaves
            // SyncSection null.
            SyncSection = (SyncConfigurationSection)section;
        }

        internal string GetConfigurationFile()
        {
            string configFile = Path.Combine(_appPath, "TelvoDex.exe.config");
            // The fallback is used only when the host config file is absent.
            if (!File.Exists(configFile))
            {
                string sssAppName = typeof(LanguageCloudConfigurationLocator).Assembly.GetName().Name;
                // For an assembly named X this gives X.dll.config in the same folder.
                configFile = Path.Combine(_appPath, $"{sssAppName}.dll.config");
            }
            return configFile;
        }
    }
}
