/*
 * Defines one name/value setting entry; both attributes are required, and each property reads and
 * writes the attribute of the same name through the base element's indexer.
 */
namespace Garletor.BestMatchService.Common.Configuration
{
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("ReSharper", "CheckNamespace")]
    public class BestMatchServiceSettingsElement : ConfigurationElement
    {
        /// <summary>
        /// Name also serves as the entry's key in BestMatchServiceSettingsElementCollection.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }

            set
            {
                this["name"] = value;
            }
        }

        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            get
            {
                return (string)this["value"];
            }

            set
            {
                this["value"] = value;
            }
        }
    }
}
