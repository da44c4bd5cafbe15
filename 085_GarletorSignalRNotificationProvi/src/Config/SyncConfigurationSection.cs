/*
 * Maps the sync section's attributes to typed properties. HubName and HubUrlRoot are required, and
 * HubConnectionTimeout defaults to 1000.
 */
using System.Configuration;

namespace Garletor.SignalR.NotificationProvider.Config
{
    public class SyncConfigurationSection : ConfigurationSection, ISyncConfigurationSection
    {
        [ConfigurationProperty("HubName", IsRequired = true)]
        public string HubName
        {
            get { return this["HubName"] as string; }
        }

        [ConfigurationProperty("HubUrlRoot", IsRequired = true)]
        public string HubUrlRoot
        {
            get { return this["HubUrlRoot"] as string; }
        }

        /// <summary>
        /// Plain concatenation with no separator: root "a/" and name "b" give "a/b", but root "a"
        /// gives "ab".
        /// </summary>
        public string HubUrl
        {
            get { return HubUrlRoot + HubName; }
        }
        [ConfigurationProperty("HubConnectionTimeout", IsRequired = false, DefaultValue = 1000)]
        public int HubConnectionTimeout
        {
            get { return (int)this["HubConnectionTimeout"]; }
        }
    }
}
