/*
 * Request body that adds a typed recognizer definition to the language resource fields. A null
 * definition is omitted.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{
	public class RecognizerResourceRequest<TRecognizer> : LanguageResourceModel where TRecognizer : new()
	{
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public TRecognizer Definition { get; set; }
	}
}
