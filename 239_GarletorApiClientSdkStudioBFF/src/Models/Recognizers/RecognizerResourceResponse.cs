/*
 * Response form of a recognizer resource: the shared resource fields, one typed definition and a
 * list of definition data of the same recognizer type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{
	public class RecognizerResourceResponse<TRecognizer> : LanguageResourceModel where TRecognizer : new()
	{
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public TRecognizer Definition { get; set; }

		/// <summary>
		/// A null list is not written, so readers must handle the property being absent.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public List<RecognizerDefinitionData<TRecognizer>> DefinitionsData { get; set; }
	}
}
