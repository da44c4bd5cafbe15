/*
 * Configuration element with a required url attribute; because AlternateUrls is registered as the
 * unnamed default collection, alternate children sit directly inside this element with no wrapper
 * element.
 */
using System.Configuration;

namespace Garletor.LanguageCloud.TerminologyProvider.Configs
{
	public class UrlConfig : ConfigurationElement
	{
		private const string LanguageCloudAutomatedLogin = "/login?auth=replaceMe&continue=";
		private const string TokenPlaceholder = "replaceMe";

		private const string LanguageCloudAccountPage = "/summary";

		[ConfigurationProperty("url", IsRequired = true)]
		public string Url { get { return base["url"] as string; } }

		[ConfigurationProperty("", IsDefaultCollection = true, IsKey = false, IsRequired = false)]
		public AlternateUrls AlternateUrls
		{
			get { return (base[""] as AlternateUrls); }
			set { base[""] = value; }
		}
	}
}
