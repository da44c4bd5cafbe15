/*
 * JSON body that nests a GarletorXliffIdRequest under a top-level settings key.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.Packaging.Requests
{
	public class SettingsRequest
	{
		[JsonProperty(PropertyName = "settings")]
		public GarletorXliffIdRequest Settings { get; set; }
	}
}
