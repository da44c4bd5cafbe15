/*
 * Generic envelope pairing a recognizer definition of type TRecognizer with a Type string and
 * optional binary data, with nulls omitted from the JSON.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers
{
    public class RecognizerDefinitionData<TRecognizer> where TRecognizer : new()
    {
        public RecognizerDefinitionData()
        {
            // The new() constraint lets the constructor build an empty definition, so Definition
            // starts non-null instead of null.
            Definition = new TRecognizer();
        }

        /// <summary>
        /// Newtonsoft.Json writes a byte array as a base64 string.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public byte[] BinaryData { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public TRecognizer Definition { get; set; }
    }
}
