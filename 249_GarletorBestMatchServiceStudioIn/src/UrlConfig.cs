using System.Configuration;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    /// <summary>
    /// A web address of the configuration, with the addresses that replace it for some user interface languages.
    /// </summary>
    public class UrlConfig : ConfigurationElement
    {
        [ConfigurationProperty("url", IsRequired = true)]
        public string Url => this["url"] as string;

        /// <summary>
        /// The &lt;alternate&gt; children belong directly to this element.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true, IsKey = false, IsRequired = false)]
        public AlternateUrls AlternateUrls => this[""] as AlternateUrls;
    }
}
