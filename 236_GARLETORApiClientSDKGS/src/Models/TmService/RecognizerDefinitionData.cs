/*
 * Wraps one recognizer definition together with binary data and a type string.
 */
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RecognizerDefinitionData<TRecognizer> where TRecognizer : new()
    {
        public RecognizerDefinitionData()
        {
            // The constructor creates a fresh instance, so Definition is not null on a new object;
            // a JSON null is still assigned because nulls are included, and BinaryData is written
            // as a base64 string.
            Definition = new TRecognizer();
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public byte[] BinaryData { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string Type { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public TRecognizer Definition { get; set; }
    }
}
