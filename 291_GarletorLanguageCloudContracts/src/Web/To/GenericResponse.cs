/*
 * Base response holding only a success flag, which is false whenever the key is absent.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Web.To
{
    public class GenericResponse
    {
        [JsonProperty(PropertyName = "success")]
        public bool Success { get; set; }
    }
}
