using System.Configuration;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    /// <summary>
    /// The language the cloud's web pages are asked for when the user interface language has no page of its own.
    /// </summary>
    public class LanguageConfig : ConfigurationElement
    {
        [ConfigurationProperty("default", IsRequired = false, DefaultValue = "en")]
        public string Default => this["default"] as string;
    }
}
