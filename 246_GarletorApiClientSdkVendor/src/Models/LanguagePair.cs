/*
 * Holds one source and target language code pair, read from and written to JSON under camel-case
 * names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Vendor.Models
{
    public class LanguagePair
    {
        [JsonProperty("sourceLanguageCode", Required = Required.Default)]
        public string SourceLanguageCode { get; set; }


        [JsonProperty("targetLanguageCode", Required = Required.Default)]
        public string TargetLanguageCode { get; set; }

    }



    


}
