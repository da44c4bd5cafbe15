/*
 * One name/value entry in the tracking collection of the LanguageCloud settings section. Both
 * attributes are required, so the configuration system rejects an entry that lacks either one when
 * the file is loaded.
 */
using System;
using System.Configuration;

namespace Garletor.LanguageCloud.Common.Configuration
{
    public class LanguageCloudSettingsElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired=true)]
        public String Name
        {
            get
            {
                return (string)base["name"];
            }

            set
            {
                base["name"] = value;
            }
        }

        [ConfigurationProperty("value", IsRequired = true)]
        public String Value
        {
            get
            {
                return (string)base["value"];
            }

            set
            {
                base["value"] = value;
            }
        }
    }
}
