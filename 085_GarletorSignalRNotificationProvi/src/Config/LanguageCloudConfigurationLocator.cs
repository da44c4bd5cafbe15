/*
 * Loads the LanguageCloudSyncConfig section from a mapped config file under appPath. It prefers
 * TelvoDex.exe.config and falls back to the executing assembly's .dll.config. The constructor
 * resolves the file, opens it and reads the section, so SyncSection is fixed once construction
 * ends.
 */
using System.Configuration;
using System.IO;
using System.Reflection;

namespace Garletor.SignalR.NotificationProvider.Config
{
    public class LanguageCloudConfigurationLocator : ISyncConfigurationLocator
    {
        public const string SectionName = "LanguageCloudSyncConfig";
        private readonly string _appPath;

        /// <summary>
        /// The default "./" is relative, so the lookup depends on the process working directory.
        /// </summary>
        public LanguageCloudConfigurationLocator(string appPath = "./")
        {
            _appPath = appPath;

            var fileMap = new ExeConfigurationFileMap
            {
                ExeConfigFilename = GetConfigurationFile()
            };

            var cfg = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            var syncSection  = cfg.GetSection(SectionName);
            // A missing section comes back as null and stays null through the cast. A section of
            // another type throws InvalidCastException from the constructor.
            SyncSection = (SyncConfigurationSection)syncSection;
        }

        public ConfigurationSection SyncSection { get;  }

        internal string GetConfigurationFile()
        {
            var configFile = Path.Combine(_appPath, "TelvoDex.exe.config");

            // With appPath "./" this looks for ./TelvoDex.exe.config and otherwise
            // ./<assembly name>.dll.config, which may also be absent.
            if (!File.Exists(configFile))
            {
                var fileName = Assembly.GetExecutingAssembly().GetName().Name;
                configFile = Path.Combine(_appPath, fileName + ".dll.config");
            }

            return configFile;
        }
    }
}
