/*
 * Sends raw text under a single "text" key as a JSON request body.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.File.To
{
    public class UploadTextRequest
    {
        [JsonProperty("text")]
        public string Text { get; set; }
    }

}
