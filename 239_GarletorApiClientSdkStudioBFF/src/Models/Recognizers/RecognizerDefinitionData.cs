/*
 * Pairs a typed recognizer definition with optional binary data and a type string. A response can
 * list several of these for one recognizer kind.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{
	public class RecognizerDefinitionData<TRecognizer> where TRecognizer : new()
	{
	    public RecognizerDefinitionData()
	    {
			// The new() constraint lets Definition start as an empty TRecognizer, so it is not
			// null after construction unless set so.
			Definition = new TRecognizer();
	    }

		/// <summary>
		/// Json.NET writes a byte array as a base64 string.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public byte[] BinaryData { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public string Type { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public TRecognizer Definition { get; set; }
    }
}
