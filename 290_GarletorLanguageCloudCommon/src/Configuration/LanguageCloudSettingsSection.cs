/*
 * Maps the "tracking" child element of the section, from which LanguageCloudSettings reads its
 * application key and instance ID.
 */
using System.Configuration;

namespace Garletor.LanguageCloud.Common.Configuration
{
    public class LanguageCloudSettingsSection : ConfigurationSection
    {
        [ConfigurationProperty("tracking")]
        public LanguageCloudSettingsElementCollection Tracking
        {
            get
            {
                return (LanguageCloudSettingsElementCollection)base["tracking"];
            }        
        }
    }
}
