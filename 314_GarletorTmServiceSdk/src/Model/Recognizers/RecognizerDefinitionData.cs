/*
 * Pairs a recognizer definition of type TRecognizer with raw binary data and a type string. The
 * constructor always creates an empty Definition, but a JSON null for it replaces that with null.
 * Json.NET writes BinaryData as a base64 string.
 */
using Newtonsoft.Json;
using System;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class RecognizerDefinitionData<TRecognizer> where TRecognizer : new()
    {
        public RecognizerDefinitionData()
        {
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
