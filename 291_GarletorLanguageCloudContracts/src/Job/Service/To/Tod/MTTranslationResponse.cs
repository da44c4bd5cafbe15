/*
 * Reads the translated text from the single "Translation" key of the reply.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Job.Service.To.Tod
{
   public class MTTranslationResponse
    {
        [JsonProperty("Translation")]
        public string Translation { get; set; }
    }
}
