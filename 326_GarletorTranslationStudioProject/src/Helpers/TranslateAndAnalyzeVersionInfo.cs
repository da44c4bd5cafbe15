/*
 * Shape for reading JSON with Newtonsoft.Json, where the service version sits under the key
 * "Translate And Analyze Service".
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
	internal class TranslateAndAnalyzeVersionInfo
	{
		[JsonProperty("Translate And Analyze Service")]
		public Version TranslateAndAnalyze { get; set; }

		public class Version
		{
			public string ServiceVersion { get; set; }
		}
	}
}
