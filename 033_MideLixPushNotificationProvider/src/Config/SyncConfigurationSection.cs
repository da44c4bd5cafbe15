using System.Configuration;
using Microsoft.Extensions.Logging;

namespace MideLix.PushNotificationProvider.Config
{
    /// <summary>
    /// The push notification hub's section of the program's configuration (the language cloud's push synchronization
    /// reads it as LanguageCloudSyncConfig); the hub's address comes from the signed-in account. HubName must be present
    /// or loading the section fails.
    /// </summary>
    public class SyncConfigurationSection : ConfigurationSection, ISyncConfigurationSection
    {
        [ConfigurationProperty("HubName", IsRequired = true)]
        public string HubName
        {
            get { return this["HubName"] as string; }
        }

        [ConfigurationProperty("HubConnectionTimeout", IsRequired = false, DefaultValue = 1000)]
        public int HubConnectionTimeout
        {
            get { return (int)this["HubConnectionTimeout"]; }
        }

        [ConfigurationProperty("LogLevel", IsRequired = false, DefaultValue = LogLevel.Warning)]
        public LogLevel LogLevel
        {
            get { return (LogLevel)this["LogLevel"]; }
        }
    }
}
