/*
 * Maps one alternate configuration entry: a required lang key, a required url, and an optional
 * nested translationToolkit element read as UrlConfig, which can hold its own alternates.
 */
using System.Configuration;

namespace Garletor.LanguageCloud.TerminologyProvider.Configs
{
	public class AlternateUrl : ConfigurationElement
	{
		[ConfigurationProperty("lang", IsKey = true, IsRequired = true)]
		public string Lang { get { return base["lang"] as string; } }

		[ConfigurationProperty("url", IsRequired = true)]
		public string Url { get { return base["url"] as string; } }

		[ConfigurationProperty("translationToolkit")]
		public UrlConfig TranslationToolkit { get { return base["translationToolkit"] as UrlConfig; } }
	}
}
