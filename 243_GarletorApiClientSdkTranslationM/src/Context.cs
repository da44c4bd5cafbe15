/*
 * Surrounding content for a request: tagged content before and after, either of which may be null
 * and is then omitted.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class Context
    {
        [JsonProperty("previous", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent Previous { get; set; }

        [JsonProperty("following", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent Following { get; set; }
    }
}
