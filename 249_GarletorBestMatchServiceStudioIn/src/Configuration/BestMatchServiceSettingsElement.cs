using System.Configuration;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Configuration
{
	/// <summary>
	/// Represents a configuration element setting for the Best Match Service
	/// </summary>
	internal class BestMatchServiceSettingsElement : ConfigurationElement
    {
		/// <summary>
		/// Gets or sets the name of the configuration element setting
		/// </summary>
		[ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            // The name doubles as the element key in the owning collection, so two settings with
            // the same name collide.
            get => (string)this["name"];
            set => this["name"] = value;
        }

		/// <summary>
		/// Gets or sets the value of the configuration element setting
		/// </summary>
		[ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            // Both attributes are required, so a setting element without a value attribute fails
            // when the section is read.
            get => (string)this["value"];
            set => this["value"] = value;
        }
    }
}
