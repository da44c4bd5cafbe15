/*
 * JSON body carrying a single file identifier under the key sdlxliffFileId.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.Packaging.Requests
{
	public class GarletorXliffIdRequest
	{
		[JsonProperty(PropertyName = "sdlxliffFileId")]
		public string GarletorXliffFileId { get; set; }
	}
}
