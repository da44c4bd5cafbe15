/*
 * Reads a configuration section with a required HubName and optional HubConnectionTimeout and
 * LogLevel. When those two are absent they fall back to 1000 and Trace.
 */
using System.Configuration;
using Microsoft.Extensions.Logging;
using MideLix.PushNotificationProvider.Config;

namespace Garletor.TranslationStudio.LanguageCloud.Config 
{
	public class SyncConfigurationSection : ConfigurationSection, ISyncConfigurationSection 
	{
		[ConfigurationProperty("HubName", IsRequired = true)]
		public string HubName => this["HubName"] as string;

		[ConfigurationProperty("HubConnectionTimeout", DefaultValue = 1000, IsRequired = false)]
		public int HubConnectionTimeout => (this["HubConnectionTimeout"] as int?).Value;

		[ConfigurationProperty("LogLevel", IsRequired = false, DefaultValue = LogLevel.Trace)]
		public LogLevel LogLevel => (this["LogLevel"] as LogLevel?).Value;
	}
}
