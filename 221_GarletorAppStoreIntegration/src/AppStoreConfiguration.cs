/*
 * Exposes a configuration section named "AppStoreConfiguration" from the running executable's
 * config file, with two required URL attributes.
 */
using System.Configuration;

namespace Garletor.AppStoreIntegration
{
    public class AppStoreConfiguration : ConfigurationSection
    {
        /// <summary>
        /// Attribute names are case-sensitive; this one is spelled "GARLETORAppStoreUrl".
        /// </summary>
        [ConfigurationProperty("GARLETORAppStoreUrl", IsRequired = true)]
        public string GarletorAppStoreUrl => (string)this["GARLETORAppStoreUrl"];

        [ConfigurationProperty("GarletorAppStoreServiceUrl", IsRequired = true)]
        public string GarletorAppStoreServiceUrl => (string)this["GarletorAppStoreServiceUrl"];

        public static AppStoreConfiguration GetConfig()
        {
            // ConfigurationUserLevel.None opens the config that applies to all users. GetSection
            // returns null when no section has this name, and the cast then yields null.
            return (AppStoreConfiguration)ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection("AppStoreConfiguration");
        }
    }
}
